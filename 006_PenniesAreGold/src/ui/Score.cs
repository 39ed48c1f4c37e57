/*
 * Draws the score as a row of fifteen single-character entities, one per decimal place, each one
 * pinned 8 pixels to the left of the place below it. Added creates the digit entities, and they
 * stay null until it runs. Each Update compares Global.Score with the last value shown. When they
 * differ, the digit count picks one of the fifteen place-setup methods. That method marks which
 * places are lit and which index of the score string each lit place reads. Update then writes one
 * character into every lit place and an empty string into the rest.
 */
using PenniesAreGold;
using PenniesAreGold.Utility;
using PenniesAreGold.ui;
using Otter;

namespace PenniesAreGold.ui
{
    class Score : Entity
    {
        /// <summary>
        /// Digit entities from the ones place up to the hundred-trillions place, created in Added.
        /// Units sits furthest right and each higher place sits 8 pixels further left.
        /// </summary>
        public Numbers place_units;
        public Numbers place_tens;
        public Numbers place_hundreds;
        public Numbers place_thousands;
        public Numbers place_tenThousands;
        public Numbers place_hunThousands;
        public Numbers place_millions;
        public Numbers place_tenMillions;
        public Numbers place_hunMillions;
        public Numbers place_billions;
        public Numbers place_tenBillions;
        public Numbers place_hunBillions;
        public Numbers place_trillions;
        public Numbers place_tenTrillions;
        public Numbers place_hunTrillions;

        /// <summary>
        /// Last score written to the digit entities. It starts at zero, so while Global.Score is
        /// still zero the digits keep the text they were given in Added.
        /// </summary>
        public long holdingNumber = 0;

        /// <summary>
        /// Character count of Global.Score's string form, including any minus sign. Update uses it
        /// to choose which place-setup method runs.
        /// </summary>
        public int size = 0;

        /// <summary>
        /// Per-place switches set by the place-setup methods. A lit place shows a character of the
        /// score string and an unlit one is cleared to an empty string.
        /// </summary>
        public bool isUnit = false;
        public bool isTens = false;
        public bool isHundreds = false;
        public bool isThousands = false;
        public bool isTenThousands = false;
        public bool isHunThousands = false;
        public bool isMillions = false;
        public bool isTenMillions = false;
        public bool isHunMillions = false;
        public bool isBillions = false;
        public bool isTenBillions = false;
        public bool isHunBillions = false;
        public bool isTrillions = false;
        public bool isTenTrillions = false;
        public bool isHunTrillions = false;

        /// <summary>
        /// Per-place index into the score string. Each one is only read while the matching switch
        /// is true.
        /// </summary>
        int unitsStart = 0;
        int tensStart = 0;
        int hunStart = 0;
        int thouStart = 0;
        int tenThouStart = 0;
        int hunThouStart = 0;
        int millStart = 0;
        int tenMillStart = 0;
        int hunMillStart = 0;
        int billStart = 0;
        int tenBillStart = 0;
        int hunBillStart = 0;
        int trillStart = 0;
        int tenTrillStart = 0;
        int hunTrillStart = 0;

        /// <summary>
        /// Screen offsets from the camera for the whole row. The constructor overwrites the
        /// defaults.
        /// </summary>
        int startingPositionX = 16;
        int startingPositionY = 2;

        /// <summary>
        /// Stores the row's offset from the camera. The digit entities are not created here but
        /// when the scene calls Added.
        /// </summary>
        public Score(int spx, int spy)
        {
            startingPositionX = spx;
            startingPositionY = spy;
        }

         /// <summary>
         /// Creates the fifteen digit entities and adds them to the current game scene, moving
         /// right to left from startingPositionX + 112 down to startingPositionX + 0. The two
         /// lowest places start as "0" and the rest start blank.
         /// </summary>
         public override void Added()
        {
            base.Added();

            // The last argument of each Numbers call matches the -10 Layer used by the HUD button,
            // and the 1 before it is passed unchanged. All fifteen entities share that pair.
            Global.GAME.Scene.Add(place_units = new Numbers(startingPositionX + 112, startingPositionY, "0", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_tens = new Numbers(startingPositionX + 104, startingPositionY, "0", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_hundreds = new Numbers(startingPositionX + 96, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_thousands = new Numbers(startingPositionX + 88, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_tenThousands = new Numbers(startingPositionX + 80, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_hunThousands = new Numbers(startingPositionX + 72, startingPositionY, " ", Color.White, 1, -10));

            Global.GAME.Scene.Add(place_millions = new Numbers(startingPositionX + 64, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_tenMillions = new Numbers(startingPositionX + 56, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_hunMillions = new Numbers(startingPositionX + 48, startingPositionY, " ", Color.White, 1, -10));

            Global.GAME.Scene.Add(place_billions = new Numbers(startingPositionX + 40, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_tenBillions = new Numbers(startingPositionX + 32, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_hunBillions = new Numbers(startingPositionX + 24, startingPositionY, " ", Color.White, 1, -10));

            Global.GAME.Scene.Add(place_trillions = new Numbers(startingPositionX + 16, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_tenTrillions = new Numbers(startingPositionX + 8, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_hunTrillions = new Numbers(startingPositionX + 0, startingPositionY, " ", Color.White, 1, -10));
        }

         /// <summary>
         /// Keeps this entity at its camera-relative position, then rebuilds the digit texts only
         /// when the score has changed since the last frame.
         /// </summary>
         public override void Update()
        {
            base.Update();

            // The offset is re-added to the camera every frame so the entity keeps a fixed place
            // on screen while the camera scrolls.
            this.X = Scene.CameraX + startingPositionX;
            this.Y = Scene.CameraY + startingPositionY;

            // The rebuild runs only on a change, so a steady score costs one comparison per frame.
            if (holdingNumber != Global.Score)
            {
                // Each case lights exactly that many places. For example, a score of 4271 gives
                // "4271", size 4, and Thousands. A length above 15 matches no case, so the
                // switches and indices from the previous length stay in place.
                size = Global.Score.ToString().Length;

                if (size == 1)
                    Units();

                if (size == 2)
                    Tens();

                if (size == 3)
                    Hundreds();

                if (size == 4)
                    Thousands();

                if (size == 5)
                    TenThousands();

                if (size == 6)
                    HunThousands();

                if (size == 7)
                    Millions();

                if (size == 8)
                    TenMillions();

                if (size == 9)
                    HunMillions();

                if (size == 10)
                    Billions();

                if (size == 11)
                    TenBillions();

                if (size == 12)
                    HunBillions();

                if (size == 13)
                    Trillions();

                if (size == 14)
                    TenTrillions();

                if (size == 15)
                    HunTrillions();

                // Each lit place takes one character at its stored index. For 4271, units reads
                // index 3 ('1'), tens index 2 ('7'), hundreds index 1 ('2') and thousands index 0
                // ('4'). Every higher place is cleared.
                if (isUnit)
                    place_units.c = Global.Score.ToString().Substring(unitsStart, 1);
                else
                    place_units.c = "";

                if (isTens)
                    place_tens.c = Global.Score.ToString().Substring(tensStart, 1);
                else
                    place_tens.c = "";

                if (isHundreds)
                    place_hundreds.c = Global.Score.ToString().Substring(hunStart, 1);
                else
                    place_hundreds.c = "";

                if (isThousands)
                    place_thousands.c = Global.Score.ToString().Substring(thouStart, 1);
                else
                    place_thousands.c = "";

                if (isTenThousands)
                    place_tenThousands.c = Global.Score.ToString().Substring(tenThouStart, 1);
                else
                    place_tenThousands.c = "";

                if (isHunThousands)
                    place_hunThousands.c = Global.Score.ToString().Substring(hunThouStart, 1);
                else
                    place_hunThousands.c = "";

                if (isMillions)
                    place_millions.c = Global.Score.ToString().Substring(millStart, 1);
                else
                    place_millions.c = "";

                if (isTenMillions)
                    place_tenMillions.c = Global.Score.ToString().Substring(tenMillStart, 1);
                else
                    place_tenMillions.c = "";

                if (isHunMillions)
                    place_hunMillions.c = Global.Score.ToString().Substring(hunMillStart, 1);
                else
                    place_hunMillions.c = "";

                if (isBillions)
                    place_billions.c = Global.Score.ToString().Substring(billStart, 1);
                else
                    place_billions.c = "";

                if (isTenBillions)
                    place_tenBillions.c = Global.Score.ToString().Substring(tenBillStart, 1);
                else
                    place_tenBillions.c = "";

                if (isHunBillions)
                    place_hunBillions.c = Global.Score.ToString().Substring(hunBillStart, 1);
                else
                    place_hunBillions.c = "";

                if (isTrillions)
                    place_trillions.c = Global.Score.ToString().Substring(trillStart, 1);
                else
                    place_trillions.c = "";

                if (isTenTrillions)
                    place_tenTrillions.c = Global.Score.ToString().Substring(tenTrillStart, 1);
                else
                    place_tenTrillions.c = "";

                if (isHunTrillions)
                    place_hunTrillions.c = Global.Score.ToString().Substring(hunTrillStart, 1);
                else
                    place_hunTrillions.c = "";



                // Recording the shown value is what stops the block from running again until
                // Global.Score moves.
                holdingNumber = Global.Score;
            }
                
        }

        /// <summary>
        /// One-digit score: only the units place is lit, and it reads index 0. For 7, the row shows
        /// a lone "7" at the right end.
        /// </summary>
        public void Units()
        {
            isUnit = true;
            unitsStart = 0;
            isTens = false;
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
        /// Two-digit score: units reads index 1 and tens reads index 0. For 42, units shows '2' and
        /// tens shows '4'.
        /// </summary>
        public void Tens()
        {
            isUnit = true;
            unitsStart = 1;
            isTens = true;
            tensStart = 0;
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
        /// Three digits: each lit place reads index (2 minus its power of ten). For 905, hundreds
        /// shows '9', tens '0' and units '5'.
        /// </summary>
        public void Hundreds()
        {
            isUnit = true;
            unitsStart = 2;
            isTens = true;
            tensStart = 1;
            isHundreds = true;
            hunStart = 0;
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
        /// Four digits: units reads index 3 and thousands reads index 0. The zero inside 1005 is
        /// still drawn, because lit places always take the character at their index.
        /// </summary>
        public void Thousands()
        {
            isUnit = true;
            unitsStart = 3;
            isTens = true;
            tensStart = 2;
            isHundreds = true;
            hunStart = 1;
            isThousands = true;
            thouStart = 0;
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
        /// Five digits: each place's index is 4 minus its power of ten. For 12345, ten-thousands
        /// reads '1' at index 0 and units reads '5' at index 4.
        /// </summary>
        public void TenThousands()
        {
            isUnit = true;
            unitsStart = 4;
            isTens = true;
            tensStart = 3;
            isHundreds = true;
            hunStart = 2;
            isThousands = true;
            thouStart = 1;
            isTenThousands = true;
            tenThouStart = 0;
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
        /// Six digits: the lit places cover powers 0 through 5, and place p reads index 5 minus p.
        /// </summary>
        public void HunThousands()
        {
            isUnit = true;
            unitsStart = 5;
            isTens = true;
            tensStart = 4;
            isHundreds = true;
            hunStart = 3;
            isThousands = true;
            thouStart = 2;
            isTenThousands = true;
            tenThouStart = 1;
            isHunThousands = true;
            hunThouStart = 0;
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
        /// Seven digits: place p reads index 6 minus p. For 1000000, millions shows '1' and the six
        /// lower places each show '0'.
        /// </summary>
        public void Millions()
        {
            isUnit = true;
            unitsStart = 6;
            isTens = true;
            tensStart = 5;
            isHundreds = true;
            hunStart = 4;
            isThousands = true;
            thouStart = 3;
            isTenThousands = true;
            tenThouStart = 2;
            isHunThousands = true;
            hunThouStart = 1;
            isMillions = true;
            millStart = 0;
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
        /// Eight digits: place p reads index 7 minus p, and the places from hundred-millions up are
        /// cleared.
        /// </summary>
        public void TenMillions()
        {
            isUnit = true;
            unitsStart = 7;
            isTens = true;
            tensStart = 6;
            isHundreds = true;
            hunStart = 5;
            isThousands = true;
            thouStart = 4;
            isTenThousands = true;
            tenThouStart = 3;
            isHunThousands = true;
            hunThouStart = 2;
            isMillions = true;
            millStart = 1;
            isTenMillions = true;
            tenMillStart = 0;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Nine digits: place p reads index 8 minus p. The hundred-millions place reads the leading
        /// character.
        /// </summary>
        public void HunMillions()
        {
            isUnit = true;
            unitsStart = 8;
            isTens = true;
            tensStart = 7;
            isHundreds = true;
            hunStart = 6;
            isThousands = true;
            thouStart = 5;
            isTenThousands = true;
            tenThouStart = 4;
            isHunThousands = true;
            hunThouStart = 3;
            isMillions = true;
            millStart = 2;
            isTenMillions = true;
            tenMillStart = 1;
            isHunMillions = true;
            hunMillStart = 0;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Ten digits: place p reads index 9 minus p, and the billions place reads the leading
        /// character.
        /// </summary>
        public void Billions()
        {
            isUnit = true;
            unitsStart = 9;
            isTens = true;
            tensStart = 8;
            isHundreds = true;
            hunStart = 7;
            isThousands = true;
            thouStart = 6;
            isTenThousands = true;
            tenThouStart = 5;
            isHunThousands = true;
            hunThouStart = 4;
            isMillions = true;
            millStart = 3;
            isTenMillions = true;
            tenMillStart = 2;
            isHunMillions = true;
            hunMillStart = 1;
            isBillions = true;
            billStart = 0;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Eleven digits: place p reads index 10 minus p. Only the hundred-billions place and the
        /// places above it stay dark.
        /// </summary>
        public void TenBillions()
        {
            isUnit = true;
            unitsStart = 10;
            isTens = true;
            tensStart = 9;
            isHundreds = true;
            hunStart = 8;
            isThousands = true;
            thouStart = 7;
            isTenThousands = true;
            tenThouStart = 6;
            isHunThousands = true;
            hunThouStart = 5;
            isMillions = true;
            millStart = 4;
            isTenMillions = true;
            tenMillStart = 3;
            isHunMillions = true;
            hunMillStart = 2;
            isBillions = true;
            billStart = 1;
            isTenBillions = true;
            tenBillStart = 0;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Twelve digits: place p reads index 11 minus p, and the three trillions-range places are
        /// cleared.
        /// </summary>
        public void HunBillions()
        {
            isUnit = true;
            unitsStart = 11;
            isTens = true;
            tensStart = 10;
            isHundreds = true;
            hunStart = 9;
            isThousands = true;
            thouStart = 8;
            isTenThousands = true;
            tenThouStart = 7;
            isHunThousands = true;
            hunThouStart = 6;
            isMillions = true;
            millStart = 5;
            isTenMillions = true;
            tenMillStart = 4;
            isHunMillions = true;
            hunMillStart = 3;
            isBillions = true;
            billStart = 2;
            isTenBillions = true;
            tenBillStart = 1;
            isHunBillions = true;
            hunBillStart = 0;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Thirteen digits: place p reads index 12 minus p. The trillions place reads the leading
        /// character.
        /// </summary>
        public void Trillions()
        {
            isUnit = true;
            unitsStart = 12;
            isTens = true;
            tensStart = 11;
            isHundreds = true;
            hunStart = 10;
            isThousands = true;
            thouStart = 9;
            isTenThousands = true;
            tenThouStart = 8;
            isHunThousands = true;
            hunThouStart = 7;
            isMillions = true;
            millStart = 6;
            isTenMillions = true;
            tenMillStart = 5;
            isHunMillions = true;
            hunMillStart = 4;
            isBillions = true;
            billStart = 3;
            isTenBillions = true;
            tenBillStart = 2;
            isHunBillions = true;
            hunBillStart = 1;
            isTrillions = true;
            trillStart = 0;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Fourteen digits: place p reads index 13 minus p, and only hundred-trillions is cleared.
        /// </summary>
        public void TenTrillions()
        {
            isUnit = true;
            unitsStart = 13;
            isTens = true;
            tensStart = 12;
            isHundreds = true;
            hunStart = 11;
            isThousands = true;
            thouStart = 10;
            isTenThousands = true;
            tenThouStart = 9;
            isHunThousands = true;
            hunThouStart = 8;
            isMillions = true;
            millStart = 7;
            isTenMillions = true;
            tenMillStart = 6;
            isHunMillions = true;
            hunMillStart = 5;
            isBillions = true;
            billStart = 4;
            isTenBillions = true;
            tenBillStart = 3;
            isHunBillions = true;
            hunBillStart = 2;
            isTrillions = true;
            trillStart = 1;
            isTenTrillions = true;
            tenTrillStart = 0;
            isHunTrillions = false;
        }
        /// <summary>
        /// Fifteen digits, the widest case: all places are lit. Hundred-trillions reads index 0 and
        /// units reads index 14.
        /// </summary>
        public void HunTrillions()
        {
            isUnit = true;
            unitsStart = 14;
            isTens = true;
            tensStart = 13;
            isHundreds = true;
            hunStart = 12;
            isThousands = true;
            thouStart = 11;
            isTenThousands = true;
            tenThouStart = 10;
            isHunThousands = true;
            hunThouStart = 9;
            isMillions = true;
            millStart = 8;
            isTenMillions = true;
            tenMillStart = 7;
            isHunMillions = true;
            hunMillStart = 6;
            isBillions = true;
            billStart = 5;
            isTenBillions = true;
            tenBillStart = 4;
            isHunBillions = true;
            hunBillStart = 3;
            isTrillions = true;
            trillStart = 2;
            isTenTrillions = true;
            tenTrillStart = 1;
            isHunTrillions = true;
            hunTrillStart = 0;
        }

    }
}
