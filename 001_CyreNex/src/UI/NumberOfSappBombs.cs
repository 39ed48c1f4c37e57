/*
 * Draws the current value of Global.SapBombs as up to fifteen digits, one Numbers entity per
 * decimal place, laid out right to left in 8-pixel steps from a start point given to the
 * constructor. Added creates the fifteen digit entities in the game scene, so it must run before
 * Update touches them. On each Update where the count differs from holdingNumber, the length of
 * its decimal string picks one of the place methods. That method sets a shown flag and a string
 * offset for every place. Update then copies one character into each shown place, blanks the
 * others, and records the count so the work repeats only on change.
 */
using CyreNex.Utilities;
using Otter;

namespace CyreNex.UI
{
    /// <summary>
    /// Entity whose own position follows the camera each update; it drives the separate digit
    /// entities rather than holding the digit texts itself.
    /// </summary>
    class NumberOfSappBombs : Entity
    {

        /// <summary>
        /// Digit entities, one per decimal place from units up to hundreds of trillions; each is
        /// created in Added and its text is rewritten in Update.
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
        /// Last count written to the digits. Because it starts at 0, a count of 0 never triggers a
        /// rewrite, so the digits keep the texts from Added: a "0" in the units and tens places and
        /// a blank elsewhere.
        /// </summary>
        public long holdingNumber = 0;
        /// <summary>
        /// Number of characters in the count's decimal string, used to pick a place method. A
        /// length above 15 matches none of the checks, so the flags and offsets stay as the
        /// previous change left them.
        /// </summary>
        public int size = 0;
        /// <summary>
        /// Whether each place shows a digit. A place method sets the lowest size flags true and the
        /// rest false, so the digits are right-aligned and the units place is always rightmost.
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
        /// Index into the count's decimal string that each place reads, counted from the leftmost
        /// character, so for a string of length n the place k steps above units reads index n-1-k.
        /// An offset is read only while its flag is true, so leftover values in hidden places are
        /// never used.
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
        /// Defaults that the constructor replaces; they give the left edge of the
        /// hundreds-of-trillions slot, with the units slot 112 pixels to its right.
        /// </summary>
        private int startingPositionX = 16;
        private int startingPositionY = 2;

        /// <summary>
        /// The two arguments become both this entity's offset from the camera and the base point
        /// from which Added lays out the digit slots.
        /// </summary>
        public NumberOfSappBombs(int spx, int spy) : base()
        {
            startingPositionX = spx;
            startingPositionY = spy;
        }

        /// <summary>
        /// Creates the fifteen digit entities when this entity joins a scene. They are added to
        /// Global.GAME.Scene rather than through this entity, and Update expects them to exist.
        /// </summary>
        public override void Added()
        {
            base.Added();

            // Units sit at X offset 112 and each higher place 8 pixels further left, ending at
            // offset 0 for hundreds of trillions; only units and tens start as "0", the rest as a
            // space.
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
            Global.GAME.Scene.Add(place_hunTrillions = new Numbers(startingPositionX, startingPositionY, " ", Color.White, 1, -10));
        }

        /// <summary>
        /// Keeps this entity at a fixed screen offset from the camera, then rebuilds the digits
        /// only when the count has changed.
        /// </summary>
        public override void Update()
        {
            base.Update();

            // Camera position plus the start point keeps this entity fixed on screen; the digit
            // entities' positions are set only in Added and are not moved here.
            X = Scene.CameraX + startingPositionX;
            Y = Scene.CameraY + startingPositionY;

            // Comparing with the last written count limits the string conversions and the fifteen
            // text writes to frames where the count changed.
            if (holdingNumber != Global.SapBombs)
            {
                // Digit count from the decimal string, e.g. 345 gives 3 and 1234567 gives 7; for
                // lengths 1 to 15 exactly one of the checks below matches.
                size = Global.SapBombs.ToString().Length;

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

                // Each shown place takes one character at its offset, and each hidden place gets
                // an empty string. Example: 345 with Hundreds() gives units "5" from index 2, tens
                // "4" from index 1, hundreds "3" from index 0, and all twelve higher places empty.
                if (isUnit == true) {place_units.c = Global.SapBombs.ToString().Substring(unitsStart, 1); } else { place_units.c = "";  }
                if (isTens == true) { place_tens.c = Global.SapBombs.ToString().Substring(tensStart, 1); } else { place_tens.c = ""; }
                if (isHundreds == true) { place_hundreds.c = Global.SapBombs.ToString().Substring(hunStart, 1); } else { place_hundreds.c = ""; }
                if (isThousands == true) { place_thousands.c = Global.SapBombs.ToString().Substring(thouStart, 1); } else { place_thousands.c = ""; }
                if (isTenThousands == true) { place_tenThousands.c = Global.SapBombs.ToString().Substring(tenThouStart, 1); } else { place_tenThousands.c = ""; }
                if (isHunThousands == true) { place_hunThousands.c = Global.SapBombs.ToString().Substring(hunThouStart, 1); } else { place_hunThousands.c = ""; }
                if (isMillions == true) { place_millions.c = Global.SapBombs.ToString().Substring(millStart, 1); } else { place_millions.c = ""; }
                if (isTenMillions == true) { place_tenMillions.c = Global.SapBombs.ToString().Substring(tenMillStart, 1); } else { place_tenMillions.c = ""; }
                if (isHunMillions == true) { place_hunMillions.c = Global.SapBombs.ToString().Substring(hunMillStart, 1); } else { place_hunMillions.c = ""; }
                if (isBillions == true) { place_billions.c = Global.SapBombs.ToString().Substring(billStart, 1); } else { place_billions.c = ""; }
                if (isTenBillions == true) { place_tenBillions.c = Global.SapBombs.ToString().Substring(tenBillStart, 1); } else { place_tenBillions.c = ""; }
                if (isHunBillions == true) { place_hunBillions.c = Global.SapBombs.ToString().Substring(hunBillStart, 1); } else { place_hunBillions.c = ""; }
                if (isTrillions == true) { place_trillions.c = Global.SapBombs.ToString().Substring(trillStart, 1); } else { place_trillions.c = ""; }
                if (isTenTrillions == true) { place_tenTrillions.c = Global.SapBombs.ToString().Substring(tenTrillStart, 1); } else { place_tenTrillions.c = ""; }
                if (isHunTrillions == true) { place_hunTrillions.c = Global.SapBombs.ToString().Substring(hunTrillStart, 1); } else { place_hunTrillions.c = ""; }
                // Recorded after the digits are written, so later frames skip the rebuild until
                // the count changes again.
                holdingNumber = Global.SapBombs;
            }
        }

        /// <summary>
        /// One-digit count: only the units place is shown, reading index 0, so 7 shows "7" in the
        /// rightmost slot.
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
        /// Two-digit count: units read index 1 and tens index 0, so 42 puts "2" in units and "4" in
        /// tens.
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
        /// Three-digit count: offsets run 2, 1, 0 from units up to hundreds, so 345 gives 5, 4, 3.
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
        /// Four-digit count: units read index 3 down to thousands at index 0, so 1234 shows "1" in
        /// the thousands slot and "4" in units.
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
        /// Five-digit count with offsets 4 down to 0; for 52000, ten thousands reads "5" at index 0
        /// and thousands reads "2" at index 1.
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
        /// Six-digit count: the lowest six places are shown, with units at index 5 and hundreds of
        /// thousands at index 0.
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
        /// Seven-digit count: places up to millions are shown; for 1234567 the millions place reads
        /// "1" at index 0 and units read "7" at index 6.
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
        /// Eight-digit count: each shown place reads index 7 minus its steps above units, ending
        /// with ten millions at index 0.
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
        /// Nine-digit count: units at index 8 through hundreds of millions at index 0; the six
        /// places above stay hidden.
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
        /// Ten-digit count: places up to billions are shown, e.g. 1000000000 puts "1" in billions
        /// from index 0 and "0" in each lower place.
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
        /// Eleven-digit count: offsets run from 10 for units down to 0 for ten billions.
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
        /// Twelve-digit count: units read index 11 and hundreds of billions index 0; only the three
        /// trillions places stay hidden.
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
        /// Thirteen-digit count: places up to trillions are shown, with trillions reading index 0
        /// and units index 12.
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
        /// Fourteen-digit count: every place but hundreds of trillions is shown, with offsets from
        /// 13 for units down to 0 for ten trillions.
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
        /// Fifteen-digit count, the widest handled: all fifteen places are shown, with units at
        /// index 14 and hundreds of trillions at index 0 in the leftmost slot.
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
