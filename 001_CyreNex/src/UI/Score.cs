/*
 * Shows Global.score as up to fifteen characters, each in its own Numbers slot entity, placed 8
 * units apart with the units slot rightmost. Added creates the slots. Update compares Global.score
 * with the cached holdingNumber and, only on a change, takes the length of its decimal string and
 * calls the one placement method for that length. That method lights the flags for the places the
 * number fills, dims the rest, and stores for each lit place the index of its character counted
 * from the left. Update then copies one character into each lit slot and blanks the others.
 */
using Otter;

namespace CyreNex.UI
{
    class Score : Entity
    {
        /// <summary>
        /// The last score drawn. Update redoes the slots only when Global.score differs from it,
        /// and because it starts at 0, a score of 0 never triggers the first pass.
        /// </summary>
        public long holdingNumber = 0;
        /// <summary>
        /// Character count of the score's decimal string at the last change; 1 to 15 are the
        /// lengths with a placement method.
        /// </summary>
        public int size = 0;

        /// <summary>
        /// Every place below follows the same pattern: a flag for whether its slot gets a
        /// character, a start index into the score string, and the slot entity itself.
        /// </summary>
        public bool isUnit;
        private int unitsStart = 0;  
        public Numbers place_units;

        public bool isTens;
        private int tensStart = 0;
        public Numbers place_tens;

        public bool isHundreds;
        private int hunStart = 0;
        public Numbers place_hundreds;

        public bool isThousands;
        private int thouStart = 0;
        public Numbers place_thousands;

        public bool isTenThousands;
        private int tenThouStart = 0;
        public Numbers place_tenThousands;

        public bool isHunThousands;
        private int hunThouStart = 0;
        /// <summary>
        /// Sits with the hundred-thousands fields but is read only by the millions slot. Millions
        /// and every larger placement method set it.
        /// </summary>
        private int millStart = 0;
        public Numbers place_hunThousands;

        public bool isMillions;
        public Numbers place_millions;

        public bool isTenMillions;
        private int tenMillStart = 0;
        public Numbers place_tenMillions;

        public bool isHunMillions;
        private int hunMillStart = 0;
        public Numbers place_hunMillions;

        public bool isBillions;
        private int billStart = 0;
        public Numbers place_billions;

        public bool isTenBillions;
        private int tenBillStart = 0;
        public Numbers place_tenBillions;

        public bool isHunBillions;
        private int hunBillStart = 0;
        public Numbers place_hunBillions;

        public bool isTrillions;
        private int trillStart = 0;
        public Numbers place_trillions;

        public bool isTenTrillions;
        private int tenTrillStart = 0;
        public Numbers place_tenTrillions;

        public bool isHunTrillions;
        private int hunTrillStart = 0;
        public Numbers place_hunTrillions;

        /// <summary>
        /// These defaults are overwritten by the constructor arguments.
        /// </summary>
        private int startingPositionX = 16;
        private int startingPositionY = 2;

        /// <summary>
        /// Only stores the position; the slot entities are created later, in Added.
        /// </summary>
        public Score(int spx, int spy) : base(0,0, null, null, "")
        {
            startingPositionX = spx;
            startingPositionY = spy;
        }
        /// <summary>
        /// Creates the fifteen slots from right to left. Units is at startingPositionX + 112, each
        /// higher place sits 8 less, and hundred-trillions is at startingPositionX itself. With spx
        /// 350, units lands at 462 and hundred-trillions at 350. The slots are added through
        /// Global.GAME.Scene.
        /// </summary>
        public override void Added()
        {
            base.Added();
            // Units and tens start as "0" and all higher slots as " ". These strings stay in place
            // until Global.score first differs from holdingNumber.
            Global.GAME.Scene.Add(place_units = new Numbers(startingPositionX + 112, startingPositionY, "0", Color.White, 1f, -10));
            Global.GAME.Scene.Add(place_tens = new Numbers(startingPositionX + 104, startingPositionY, "0", Color.White, 1f, -10));
            Global.GAME.Scene.Add(place_hundreds = new Numbers(startingPositionX + 96, startingPositionY, " ", Color.White, 1f, -10));
            Global.GAME.Scene.Add(place_thousands = new Numbers(startingPositionX + 88, startingPositionY, " ", Color.White, 1f, -10));
            Global.GAME.Scene.Add(place_tenThousands = new Numbers(startingPositionX + 80, startingPositionY, " ", Color.White, 1f, -10));
            Global.GAME.Scene.Add(place_hunThousands = new Numbers(startingPositionX + 72, startingPositionY, " ", Color.White, 1f, -10));
            Global.GAME.Scene.Add(place_millions = new Numbers(startingPositionX + 64, startingPositionY, " ", Color.White, 1f, -10));
            Global.GAME.Scene.Add(place_tenMillions = new Numbers(startingPositionX + 56, startingPositionY, " ", Color.White, 1f, -10));
            Global.GAME.Scene.Add(place_hunMillions = new Numbers(startingPositionX + 48, startingPositionY, " ", Color.White, 1f, -10));
            Global.GAME.Scene.Add(place_billions = new Numbers(startingPositionX + 40, startingPositionY, " ", Color.White, 1f, -10));
            Global.GAME.Scene.Add(place_tenBillions = new Numbers(startingPositionX + 32, startingPositionY, " ", Color.White, 1f, -10));
            Global.GAME.Scene.Add(place_hunBillions = new Numbers(startingPositionX + 24, startingPositionY, " ", Color.White, 1f, -10));
            Global.GAME.Scene.Add(place_trillions = new Numbers(startingPositionX + 16, startingPositionY, " ", Color.White, 1f, -10));
            Global.GAME.Scene.Add(place_tenTrillions = new Numbers(startingPositionX + 8, startingPositionY, " ", Color.White, 1f, -10));
            // The leftmost slot, at startingPositionX with no offset.
            Global.GAME.Scene.Add(place_hunTrillions = new Numbers(startingPositionX, startingPositionY, " ", Color.White, 1f, -10));

        }

        /// <summary>
        /// Moves this entity to the camera offset on every frame, then rebuilds the slot contents
        /// only when the score has changed.
        /// </summary>
        public override void Update()
        {
            base.Update();

            // Positions Numbers with Camera
            X = Scene.CameraX + startingPositionX;
            // Only this entity is repositioned here; the slots are separate entities that this
            // method does not move.
            Y = Scene.CameraY + startingPositionY;

            if(holdingNumber!= Global.score)
            {
                // A negative score would count its minus sign, which then lands in the highest lit
                // slot: -5 has length 2, so tens gets - and units gets 5. A length above 15
                // matches no method, so the flags and indexes stay as they were and are read
                // against the new string.
                size = Global.score.ToString().Length;                 // # of places in the score

                // TO CONTROL EACH LAYER
                if (size == 1)                  // 1 
                {
                    Units();
                }
                // These are independent if statements, but size equals at most one of them, so
                // exactly one placement method runs for each length from 1 to 15.
                if (size == 2)                  // 2
                {
                    Tens();
                }
                if (size == 3)                  // 3
                {
                    Hundreds();
                }
                if (size == 4)                  // 4 
                {
                    Thousands();
                }
                if (size == 5)                  // 5
                {
                    TenThousands();
                }
                if (size == 6)                  // 6
                {
                    HunThousands();
                }
                if (size == 7)                  // 7
                {
                    Millions();
                }
                if (size == 8)                  // 8 
                {
                    TenMillions();
                }
                if (size == 9)                  // 9
                {
                    HunMillions();
                }
                if (size == 10)                     // 1 Billion
                {
                    Billions();
                }
                if (size == 11)                     // 11
                {
                    TenBillions();
                }
                if (size == 12)                     // 12
                {
                    HunBillions();
                }
                if (size == 13)                     // 13
                {
                    Trillions();
                }
                if (size == 14)                     // 14
                {
                    TenTrillions();
                }
                if (size == 15)                     // 15 
                {
                    HunTrillions();
                }


                // TO PRINT EACH LAYER TO THE SCREEN   
                if (isUnit)
                {                   
                    // Worked example for 4072: size 4 runs Thousands, so unitsStart 3 picks 2,
                    // tensStart 2 picks 7, hunStart 1 picks 0 and thouStart 0 picks 4. Every
                    // higher slot is given an empty string.
                    place_units.c = Global.score.ToString().Substring(unitsStart, 1);
                }
                else place_units.c = "";
                if (isTens)
                {
                    place_tens.c = Global.score.ToString().Substring(tensStart, 1);
                }
                else place_tens.c = "";
                if (isHundreds)
                {
                    place_hundreds.c = Global.score.ToString().Substring(hunStart, 1);
                }
                else place_hundreds.c = "";
                if (isThousands)
                {
                    place_thousands.c = Global.score.ToString().Substring(thouStart, 1);
                }
                else place_thousands.c = "";
                if (isTenThousands)
                {
                    place_tenThousands.c = Global.score.ToString().Substring(tenThouStart, 1);
                }
                else place_tenThousands.c = "";
                if (isHunThousands)
                {
                    place_hunThousands.c = Global.score.ToString().Substring(hunThouStart, 1);
                }
                else place_hunThousands.c = "";

                // Dimmed slots get an empty string, which clears characters left over from a
                // longer earlier score. For example, a drop from 1000 to 999 empties the thousands
                // slot.
                if (isMillions)
                {
                    place_millions.c = Global.score.ToString().Substring(millStart, 1);
                }
                else place_millions.c = "";
                if (isTenMillions)
                {
                    place_tenMillions.c = Global.score.ToString().Substring(tenMillStart, 1);
                }
                else place_tenMillions.c = "";
                if (isHunMillions)
                {
                    place_hunMillions.c = Global.score.ToString().Substring(hunMillStart, 1);
                }
                else place_hunMillions.c = "";
                if (isBillions)
                {
                    // Billions and above light only for scores of ten or more characters, so with
                    // smaller scores these slots receive empty strings on every change.
                    place_billions.c = Global.score.ToString().Substring(billStart, 1);
                }
                else place_billions.c = "";
                if (isTenBillions)
                {
                    place_tenBillions.c = Global.score.ToString().Substring(tenBillStart, 1);
                }
                else place_tenBillions.c = "";
                if (isHunBillions)
                {
                    place_hunBillions.c = Global.score.ToString().Substring(hunBillStart, 1);
                }
                else place_hunBillions.c = "";
                if (isTrillions)
                {
                    place_trillions.c = Global.score.ToString().Substring(trillStart, 1);
                }
                else place_trillions.c = "";
                if (isTenTrillions)
                {
                    place_tenTrillions.c = Global.score.ToString().Substring(tenTrillStart, 1);
                }
                else place_tenTrillions.c = "";
                if (isHunTrillions)
                {
                    // The last place test. After HunTrillions has lit every flag, all fifteen
                    // slots receive a character.
                    place_hunTrillions.c = Global.score.ToString().Substring(hunTrillStart, 1);
                }
                else place_hunTrillions.c = "";
                // Cached only after all fifteen slots are set, so later frames skip this block
                // until Global.score changes again.
                holdingNumber = Global.score;
            }

        }

        // Adding each one for each place 
        public void Units()
        {
            // Turns on the value
            isUnit = true;

            // Resets 
            unitsStart = 0;

            // Sets the higher values to false so they are not printed
            isTens = false;
            // For a one-digit score the single character sits at index 0. Clearing tens and
            // everything above matters when the score shrinks, e.g. from 12 to 9, so the old tens
            // character is blanked.
            isHundreds = false;
            isThousands = false;
            isTenThousands = false;
            isHunThousands = false;

            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;

            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;

            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Two characters: index 0 goes to tens and index 1 to units, so 47 gives 4 then 7. Calling
        /// this alone changes only flags and indexes; the slots change in Update's printing pass.
        /// </summary>
        public void Tens()
        {
            // Turns on the values
            isUnit = true;
            isTens = true;

            // Resets to the first value for the specific layer
            unitsStart = 1;
            tensStart = 0;

            // Sets the higher values to false so they are not printed
            isHundreds = false;
            isThousands = false;
            isTenThousands = false;
            isHunThousands = false;

            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;

            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;

            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Three characters: hundreds, tens and units read indexes 0, 1 and 2, so 305 gives 3, 0
        /// and 5.
        /// </summary>
        public void Hundreds()
        {
            // Turns on the values
            isUnit = true;
            isTens = true;
            isHundreds = true;

            // Resets to the first value for the specific layer
            unitsStart = 2;
            tensStart = 1;
            hunStart = 0;

            // Sets the higher values to false so they are not printed
            isThousands = false;
            isTenThousands = false;
            isHunThousands = false;

            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;

            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;

            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;

        }
        /// <summary>
        /// Four characters. Each place reads index 3 minus its distance from the units end, so
        /// units reads 3 and thousands reads 0. Indexes of dimmed places are left untouched because
        /// their slots never read them.
        /// </summary>
        public void Thousands()
        {
            // Turns on the values
            isUnit = true;
            isTens = true;
            isHundreds = true;
            isThousands = true;
           
            // Resets to the first value for the specific layer
            unitsStart = 3;
            tensStart = 2;
            hunStart = 1;
            thouStart = 0;

            // Sets the higher values to false so they are not printed
            isTenThousands = false;
            isHunThousands = false;

            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;

            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;

            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Five characters, with indexes running 4 down to 0 from units to ten-thousands, so 12345
        /// puts 1 in ten-thousands and 5 in units.
        /// </summary>
        public void TenThousands()
        {
            // Turns on the values
            isUnit = true;
            isTens = true;
            isHundreds = true;
            isThousands = true;
            isTenThousands = true;

            // Resets to the first value for the specific layer
            unitsStart = 4;
            tensStart = 3;
            hunStart = 2;
            thouStart = 1;
            tenThouStart = 0;

            // Sets the higher values to false so they are not printed
            isHunThousands = false;

            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;

            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;

            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Six characters: hunThouStart 0 picks the leading character and unitsStart 5 the last, as
        /// in 100000 giving 1 followed by five zeros.
        /// </summary>
        public void HunThousands()
        {
            // Turns on the values
            isUnit = true;
            isTens = true;
            isHundreds = true;
            isThousands = true;
            isTenThousands = true;
            isHunThousands = true;

            // Resets to the first value for the specific layer
            unitsStart = 5;
            tensStart = 4;
            hunStart = 3;
            thouStart = 2;
            tenThouStart = 1;
            hunThouStart = 0;

            // Sets the higher values to false so they are not printed
            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;

            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;

            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }

        /// <summary>
        /// Seven characters. Millions reads index 0, and each of the six lower places reads one
        /// index further right than in HunThousands.
        /// </summary>
        public void Millions()
        {
            // Turns on the values
            isUnit = true;
            isTens = true;
            isHundreds = true;
            isThousands = true;
            isTenThousands = true;
            isHunThousands = true;
            isMillions = true;

            // Resets to the first value for the specific layer
            unitsStart = 6;
            tensStart = 5;
            hunStart = 4;
            thouStart = 3;
            tenThouStart = 2;
            hunThouStart = 1;
            millStart = 0;

            // Sets the higher values to false so they are not printed
            isTenMillions = false;
            isHunMillions = false;

            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;

            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Eight characters: for 12345678, ten-millions reads index 0 and gets 1, while units reads
        /// index 7 and gets 8.
        /// </summary>
        public void TenMillions()
        {
            // Turns on the values
            isUnit = true;
            isTens = true;
            isHundreds = true;
            isThousands = true;
            isTenThousands = true;
            isHunThousands = true;
            isMillions = true;
            isTenMillions = true;

            // Resets to the first value for the specific layer
            unitsStart = 7;
            tensStart = 6;
            hunStart = 5;
            thouStart = 4;
            tenThouStart = 3;
            hunThouStart = 2;
            millStart = 1;
            tenMillStart = 0;

            // Sets the higher values to false so they are not printed
            isHunMillions = false;

            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;

            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Nine characters. In general, a place k steps above units reads index size - 1 - k, which
        /// here is 8 - k.
        /// </summary>
        public void HunMillions()
        {
            // Turns on the values
            isUnit = true;
            isTens = true;
            isHundreds = true;
            isThousands = true;
            isTenThousands = true;
            isHunThousands = true;
            isMillions = true;
            isTenMillions = true;
            isHunMillions = true;

            // Resets to the first value for the specific layer
            unitsStart = 8;
            tensStart = 7;
            hunStart = 6;
            thouStart = 5;
            tenThouStart = 4;
            hunThouStart = 3;
            millStart = 2;
            tenMillStart = 1;
            hunMillStart = 0;

            // Sets the higher values to false so they are not printed
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;

            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }

        /// <summary>
        /// Ten characters, from unitsStart 9 down to billStart 0, so 1000000000 puts 1 in the
        /// billions slot and zeros in every slot below.
        /// </summary>
        public void Billions()
        {
            // Turns on the values
            isUnit = true;
            isTens = true;
            isHundreds = true;
            isThousands = true;
            isTenThousands = true;
            isHunThousands = true;
            isMillions = true;
            isTenMillions = true;
            isHunMillions = true;
            isBillions = true;

            // Resets to the first value for the specific layer
            unitsStart = 9;
            tensStart = 8;
            hunStart = 7;
            thouStart = 6;
            tenThouStart = 5;
            hunThouStart = 4;
            millStart = 3;
            tenMillStart = 2;
            hunMillStart = 1;
            billStart = 0;

            // Sets the higher values to false so they are not printed
            isTenBillions = false;
            isHunBillions = false;

            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Eleven characters; only hundred-billions and the three trillion places stay dimmed.
        /// </summary>
        public void TenBillions()
        {
            // Turns on the values
            isUnit = true;
            isTens = true;
            isHundreds = true;
            isThousands = true;
            isTenThousands = true;
            isHunThousands = true;
            isMillions = true;
            isTenMillions = true;
            isHunMillions = true;
            isBillions = true;
            isTenBillions = true;

            // Resets to the first value for the specific layer
            unitsStart = 10;
            tensStart = 9;
            hunStart = 8;
            thouStart = 7;
            tenThouStart = 6;
            hunThouStart = 5;
            millStart = 4;
            tenMillStart = 3;
            hunMillStart = 2;
            billStart = 1;                                            
            tenBillStart = 0;

            // Sets the higher values to false so they are not printed
            isHunBillions = false;

            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Twelve characters, leaving the three trillion slots dimmed; units reads index 11.
        /// </summary>
        public  void HunBillions()
        {
            // Turns on the values
            isUnit = true;
            isTens = true;
            isHundreds = true;
            isThousands = true;
            isTenThousands = true;
            isHunThousands = true;
            isMillions = true;
            isTenMillions = true;
            isHunMillions = true;
            isBillions = true;
            isTenBillions = true;
            isHunBillions = true;

            // Resets to the first value for the specific layer
            unitsStart = 11;
            tensStart = 10;
            hunStart = 9;
            thouStart = 8;
            tenThouStart = 7;
            hunThouStart = 6;
            millStart = 5;
            tenMillStart = 4;
            hunMillStart = 3;
            billStart = 2;
            tenBillStart = 1;
            hunBillStart = 0;

            // Sets the higher values to false so they are not printed
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }

        /// <summary>
        /// Thirteen characters: trillions reads index 0 and units reads index 12, with ten- and
        /// hundred-trillions dimmed.
        /// </summary>
        public void Trillions()
        {
            // Turns on the values
            isUnit = true;
            isTens = true;
            isHundreds = true;
            isThousands = true;
            isTenThousands = true;
            isHunThousands = true;
            isMillions = true;
            isTenMillions = true;
            isHunMillions = true;
            isBillions = true;
            isTenBillions = true;
            isHunBillions = true;
            isTrillions = true;

            // Resets to the first value for the specific layer
            unitsStart = 12;
            tensStart = 11;
            hunStart = 10;
            thouStart = 9;
            tenThouStart = 8;
            hunThouStart = 7;
            millStart = 6;
            tenMillStart = 5;
            hunMillStart = 4;
            billStart = 3;
            tenBillStart = 2;
            hunBillStart = 1;
            trillStart = 0;

            // Sets the higher values to false so they are not printed
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Fourteen characters; only the hundred-trillions slot, the leftmost one at
        /// startingPositionX, stays dimmed.
        /// </summary>
        public void TenTrillions()
        {
            // Turns on the values
            isUnit = true;
            isTens = true;
            isHundreds = true;
            isThousands = true;
            isTenThousands = true;
            isHunThousands = true;
            isMillions = true;
            isTenMillions = true;
            isHunMillions = true;
            isBillions = true;
            isTenBillions = true;
            isHunBillions = true;
            isTrillions = true;
            isTenTrillions = true;

            // Resets to the first value for the specific layer
            unitsStart = 13;
            tensStart = 12;
            hunStart = 11;
            thouStart = 10;
            tenThouStart = 9;
            hunThouStart = 8;
            millStart = 7;
            tenMillStart = 6;
            hunMillStart = 5;
            billStart = 4;
            tenBillStart = 3;
            hunBillStart = 2;
            trillStart = 1;
            tenTrillStart = 0;

            // Sets the higher values to false so they are not printed
            isHunTrillions = false;
        }
        /// <summary>
        /// Fifteen characters, the most the slots hold. Every flag is lit and none is cleared, with
        /// units at index 14 and hundred-trillions at index 0.
        /// </summary>
        public void HunTrillions()
        {
            // Turns on the values
            isUnit = true;
            isTens = true;
            isHundreds = true;
            isThousands = true;
            isTenThousands = true;
            isHunThousands = true;
            isMillions = true;
            isTenMillions = true;
            isHunMillions = true;
            isBillions = true;
            isTenBillions = true;
            isHunBillions = true;
            isTrillions = true;
            isTenTrillions = true;
            isHunTrillions = true;

            // Resets to the first value for the specific layer
            unitsStart = 14;
            tensStart = 13;
            hunStart = 12;
            thouStart = 11;
            tenThouStart = 10;
            hunThouStart = 9;
            millStart = 8;
            tenMillStart = 7;
            hunMillStart = 6;
            billStart = 5;
            tenBillStart = 4;
            hunBillStart = 3;
            trillStart = 2;
            tenTrillStart = 1;
            hunTrillStart = 0;
        }
    }
}
