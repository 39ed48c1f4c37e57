/*
 * Shows the boss's health, read from Global.BossHealth, as a row of up to fifteen single-character
 * Numbers entities laid out right to left from a starting position. Added creates the fifteen
 * slots in the scene and keeps a reference to each. Update compares the health against
 * holdingNumber, and only when it has changed does it convert the health to a string, pick one of
 * fifteen place methods by the string's length and write one character into each enabled slot
 * while emptying the rest. The place methods only set the shared is* flags and *Start indices;
 * Update is what reads them, so calling a place method alone changes nothing on screen.
 */
using Otter;
using System;

namespace LOoSE_sLOTS.UI
{
    /// <summary>
    /// Each decimal place has three matching members: a Numbers slot, an is* flag and a *Start
    /// index. The flag decides whether the slot gets a character on the next rewrite, and the index
    /// picks which character of the health string that is.
    /// </summary>
    class BossUI : Entity
    {
        /// <summary>
        /// Health value last written to the slots; Update skips all work while Global.BossHealth
        /// equals it. Because it starts at 0, a health of 0 triggers no rewrite, and the slots keep
        /// the text they were given in Added.
        /// </summary>
        public long holdingNumber = 0;
        /// <summary>
        /// One entity per decimal place, assigned in Added; place_units sits rightmost and each
        /// higher place is 20 further left.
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
        /// Character count of the health string at the most recent change. It selects the place
        /// method, and a minus sign, if present, counts as one character.
        /// </summary>
        public int size = 0;

        /// <summary>
        /// Whether each slot is written with a character on the next rewrite. For string lengths 1
        /// to 15, the place methods set these together so that exactly the lowest size places are
        /// true and all higher ones are false.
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
        /// Index into the health string for each place. With n characters, the units index is n - 1
        /// and each higher place is one less, so the highest enabled place always reads index 0. An
        /// index only matters while its flag is true.
        /// </summary>
        private int unitsStart = 0;
        private int tensStart = 0;
        private int hunStart = 0;
        private int thouStart = 0;
        private int tenThouStart = 0;
        private int hunThouStart = 0;
        private int millStart = 0;
        private int tenMillStart = 0;
        private int hunMillStart = 0;
        private int billStart = 0;
        private int tenBillStart = 0;
        private int hunBillStart = 0;
        private int trillStart = 0;
        private int tenTrillStart = 0;
        private int hunTrillStart = 0;

        /// <summary>
        /// Defaults that the constructor replaces. They anchor both the slot layout in Added and
        /// this entity's camera-relative position in Update.
        /// </summary>
        private int startingPositionX = 16;
        private int startingPositionY = 2;

        /// <summary>
        /// Stores the anchor only. The slots are not created until the entity is added to a scene
        /// and Added runs, so Update relies on Added having run first.
        /// </summary>
        public BossUI(int spx, int spy)
        {
            startingPositionX = spx;
            startingPositionY = spy;
        }

        public override void Added()
        {
            base.Added();

            // Scene.Add returns the entity it adds, which lets each slot reference be kept for
            // Update to write into. Units and tens start as "0" and every other slot as a blank,
            // and that text stays until the health first differs from holdingNumber.
            place_units = Global.GAME.Scene.Add(new Numbers(startingPositionX + 270, startingPositionY, "0", Color.Red, 3.5f, -100, 0));
            place_tens = Global.GAME.Scene.Add(new Numbers(startingPositionX + 250, startingPositionY, "0", Color.Red, 3.5f, -100, 0));
            place_hundreds = Global.GAME.Scene.Add(new Numbers(startingPositionX + 230, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
            place_thousands = Global.GAME.Scene.Add(new Numbers(startingPositionX + 210, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
            place_tenThousands = Global.GAME.Scene.Add(new Numbers(startingPositionX + 190, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
            place_hunThousands = Global.GAME.Scene.Add(new Numbers(startingPositionX + 170, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
            place_millions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 150, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
            place_tenMillions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 130, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
            place_hunMillions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 110, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
            place_billions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 90, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
            place_tenBillions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 70, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
            place_hunBillions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 50, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
            place_trillions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 30, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
            place_tenTrillions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 10, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
            // The hundred-trillions slot sits 10 left of the anchor and is the only one with a
            // negative offset. The fifteen slots span offsets from -10 to +270 in steps of 20.
            place_hunTrillions = Global.GAME.Scene.Add(new Numbers(startingPositionX - 10, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
        }
        public override void Update()
        {
            base.Update();

            // Only this entity's own position follows the camera here. The slot entities keep the
            // coordinates given in Added and are not moved by this class.
            X = Scene.CameraX + startingPositionX;
            Y = Scene.CameraY + startingPositionY;

            // Rewrites happen only when the health differs from the last value shown, so an
            // unchanged health costs one comparison per frame.
            if (holdingNumber != Global.BossHealth)
            {
                // The length of the decimal string picks the place method. For example, 4321 gives
                // 4 and calls Thousands, while -50 gives 3 because the minus sign is counted and
                // lands in the hundreds slot.
                size = Convert.ToString(Global.BossHealth).Length;
                // These are independent ifs, but at most one can match a given length. Lengths
                // above 15 match none, so the flags and indices set at the previous change stay in
                // force.
                if (size == 1)
                {
                    Units();
                }
                if (size == 2)
                {
                    Tens();
                }
                if (size == 3)
                {
                    Hundreds();
                }
                if (size == 4)
                {
                    Thousands();
                }
                if (size == 5)
                {
                    TenThousands();
                }
                if (size == 6)
                {
                    HunThousands();
                }
                if (size == 7)
                {
                    Millions();
                }
                if (size == 8)
                {
                    TenMillions();
                }
                if (size == 9)
                {
                    HunMillions();
                }
                if (size == 10)
                {
                    Billions();
                }
                if (size == 11)
                {
                    TenBillions();
                }
                if (size == 12)
                {
                    HunBillions();
                }
                if (size == 13)
                {
                    Trillions();
                }
                if (size == 14)
                {
                    TenTrillions();
                }
                if (size == 15)
                {
                    HunTrillions();
                }
                // Each slot either takes the one character at its index or is emptied. Tracing
                // 4321: Thousands set the indices 3, 2, 1 and 0, so units shows "1", tens "2",
                // hundreds "3" and thousands "4", and the eleven higher slots are set to "".
                if (isUnit == true)
                {
                    place_units.c = Convert.ToString(Global.BossHealth).Substring(unitsStart, 1);
                }
                else
                {
                    // Emptying is what removes a character left by an earlier, longer health. For
                    // example, when 1000 drops to 999 the thousands slot goes from "1" to "".
                    place_units.c = "";
                }
                if (isTens == true)
                {
                    place_tens.c = Convert.ToString(Global.BossHealth).Substring(tensStart, 1);
                }
                else
                {
                    place_tens.c = "";
                }
                if (isHundreds == true)
                {
                    place_hundreds.c = Convert.ToString(Global.BossHealth).Substring(hunStart, 1);
                }
                else
                {
                    place_hundreds.c = "";
                }
                if (isThousands == true)
                {
                    place_thousands.c = Convert.ToString(Global.BossHealth).Substring(thouStart, 1);
                }
                else
                {
                    place_thousands.c = "";
                }
                if (isTenThousands == true)
                {
                    place_tenThousands.c = Convert.ToString(Global.BossHealth).Substring(tenThouStart, 1);
                }
                else
                {
                    place_tenThousands.c = "";
                }
                if (isHunThousands == true)
                {
                    place_hunThousands.c = Convert.ToString(Global.BossHealth).Substring(hunThouStart, 1);
                }
                else
                {
                    place_hunThousands.c = "";
                }
                // Written only when the health string has at least seven characters; at exactly
                // seven, millStart is 0, so this slot shows the leading character.
                if (isMillions == true)
                {
                    place_millions.c = Convert.ToString(Global.BossHealth).Substring(millStart, 1);
                }
                else
                {
                    place_millions.c = "";
                }
                if (isTenMillions == true)
                {
                    place_tenMillions.c = Convert.ToString(Global.BossHealth).Substring(tenMillStart, 1);
                }
                else
                {
                    place_tenMillions.c = "";
                }
                if (isHunMillions == true)
                {
                    place_hunMillions.c = Convert.ToString(Global.BossHealth).Substring(hunMillStart, 1);
                }
                else
                {
                    place_hunMillions.c = "";
                }
                if (isBillions == true)
                {
                    place_billions.c = Convert.ToString(Global.BossHealth).Substring(billStart, 1);
                }
                else
                {
                    place_billions.c = "";
                }
                if (isTenBillions == true)
                {
                    place_tenBillions.c = Convert.ToString(Global.BossHealth).Substring(tenBillStart, 1);
                }
                else
                {
                    place_tenBillions.c = "";
                }
                if (isHunBillions == true)
                {
                    place_hunBillions.c = Convert.ToString(Global.BossHealth).Substring(hunBillStart, 1);
                }
                else
                {
                    place_hunBillions.c = "";
                }
                // Enabled for lengths of 13 to 15 only. At 13 characters, trillStart is 0.
                if (isTrillions == true)
                {
                    place_trillions.c = Convert.ToString(Global.BossHealth).Substring(trillStart, 1);
                }
                else
                {
                    place_trillions.c = "";
                }
                if (isTenTrillions == true)
                {
                    place_tenTrillions.c = Convert.ToString(Global.BossHealth).Substring(tenTrillStart, 1);
                }
                else
                {
                    place_tenTrillions.c = "";
                }
                if (isHunTrillions == true)
                {
                    // Only a 15-character health enables this slot, and it then reads index 0.
                    place_hunTrillions.c = Convert.ToString(Global.BossHealth).Substring(hunTrillStart, 1);
                }
                else
                {
                    place_hunTrillions.c = "";
                }
                // Recorded after every slot has been written, so following frames skip the rewrite
                // until the health changes again.
                holdingNumber = Global.BossHealth;
            }
        }
        /// <summary>
        /// All place methods follow one pattern: for a health string of n characters, enable the n
        /// lowest places with indices n - 1 down to 0 and disable every higher place. Units is the
        /// case n = 1, where the lone character is at index 0.
        /// </summary>
        public void Units()
        {
            isUnit = true;
            unitsStart = 0;

            // Clearing the higher flags matters when the health gets shorter, for example from 10
            // to 9. Those slots are then emptied instead of reading indices past the end of the
            // shorter string, which Substring would reject with an ArgumentOutOfRangeException.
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
        /// Two characters: units reads the last one (index 1) and tens reads the first (index 0).
        /// For 42 that gives "2" and "4".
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
        /// Three characters, for example 907: units reads index 2 ("7"), tens reads index 1 ("0")
        /// and hundreds reads index 0 ("9"). Inner zeros are shown like any other digit.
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
        /// Four characters, so four places are enabled and the eleven above thousands are turned
        /// off.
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
        /// Five characters; for 12345 the ten-thousands slot gets "1" and units gets "5".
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
        /// Six characters; indices run from 5 for units down to 0 for hundred-thousands.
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
        /// Seven characters; for 1234567, millions reads index 0 ("1") and units reads index 6
        /// ("7").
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
        /// Eight characters; eight places are enabled and the seven above ten-millions are turned
        /// off.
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
        /// Nine characters, for example 100000000: hundred-millions shows "1" and the eight slots
        /// below it each show "0".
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
        /// Ten characters; indices run from 9 for units down to 0 for billions, and the five higher
        /// flags are turned off.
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
        /// Eleven characters; only the hundred-billions and the three trillions places remain off.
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
        /// Twelve characters; the twelve lowest places are enabled and only the three trillions
        /// places are turned off.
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
        /// Thirteen characters; trillions reads index 0 and the two highest places are turned off.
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
        /// Fourteen characters; every place except hundred-trillions is enabled.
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
        /// Fifteen characters, the most this class lays out. Every flag is set true, so there is
        /// nothing left to clear, and the indices run from 14 for units down to 0 for
        /// hundred-trillions.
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
