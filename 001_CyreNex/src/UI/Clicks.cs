/*
 * Shows Global.Clicks as up to fifteen separate glyphs, one Numbers entity per decimal place, laid
 * out from units on the right to hundred trillions on the left. Added creates the glyphs in the
 * scene. Update compares Global.Clicks with the last value shown, and only when it has changed
 * does it measure the digit string and call the one place method that matches its length. That
 * method sets which places are present and which string index each reads. Update then writes
 * either one character or an empty string into every glyph. The glyphs turn those characters into
 * frames in their own Update, so Clicks draws nothing itself.
 */
using CyreNex.UI;
using Otter;

namespace CyreNex.UI
{
    class Clicks : Entity
    {
        /// <summary>
        /// The fifteen glyph entities, one per decimal place. They stay null until Added runs, and
        /// Update writes their c field directly, so Update must not run before Added.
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
        /// The count that was last written into the glyphs. It starts at 0, so while Global.Clicks
        /// is also 0 no refresh happens and the glyphs keep the characters Added gave them.
        /// </summary>
        public long holdingNumber = 0;
        /// <summary>
        /// Length of Global.Clicks.ToString() at the last refresh, for example 4 for 1234.
        /// </summary>
        public int size = 0;

        /// <summary>
        /// A place's flag is true when the current string is long enough to have a character for
        /// that place. Places with a false flag are given "" and show blank.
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
        /// String index each place reads while its flag is true. For a string of length n, the
        /// place k steps above units reads index n-1-k. An index keeps its old value while its flag
        /// is false and is not read then.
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
        /// These defaults are always overwritten by the constructor.
        /// </summary>
        private int startingPositionX = 16;
        private int startingPositionY = 2;

        /// <summary>
        /// Only stores the layout origin. The glyphs need a scene, so they are created later in
        /// Added.
        /// </summary>
        public Clicks(int spx, int spy)
        {
            startingPositionX = spx;
            startingPositionY = spy;
        }

        public override void Added()
        {
            // Adds the glyphs to Global.GAME.Scene, 8 pixels apart: units at the origin plus 112
            // and each higher place 8 further left, down to hundred trillions at the origin
            // itself. All use scale 1 and layer -10. These positions are offsets, because each
            // glyph adds the camera position in its own Update.
            base.Added();
            // Units and tens begin as "0" and every other place as a blank. This stays on screen
            // until Global.Clicks first differs from holdingNumber.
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

        public override void Update()
        {
            base.Update();
            // Only this entity is moved here. The glyphs follow the camera on their own, so they
            // do not depend on this position.
            X = Scene.CameraX + startingPositionX;          
            Y = Scene.CameraY + startingPositionY;

            // Skips all string work on frames where the count is unchanged.
            if (holdingNumber != Global.Clicks)
            {
                // A length above 15 matches none of the cases below. The flags and indices then
                // stay as the previous change left them.
                size = Global.Clicks.ToString().Length;
                // At most one of these calls runs. Each one sets all fifteen flags, so when the
                // string gets shorter, for example after the count drops back to one digit, the
                // higher places are switched off again.
                if (size == 1) Units();
                if (size == 2) Tens();
                if (size == 3) Hundreds();
                if (size == 4) Thousands();
                if (size == 5) TenThousands();
                if (size == 6) HunThousands();
                if (size == 7) Millions();
                if (size == 8) TenMillions();
                if (size == 9) HunMillions();
                if (size == 10) Billions();
                if (size == 11) TenBillions();
                if (size == 12) HunBillions();
                if (size == 13) Trillions();
                if (size == 14) TenTrillions();
                if (size == 15) HunTrillions();

                // Example for 1234: Thousands set units to index 3, tens to 2, hundreds to 1 and
                // thousands to 0, so these glyphs get "4", "3", "2", "1" and every higher place
                // gets "".
                if (isUnit) { place_units.c = Global.Clicks.ToString().Substring(unitsStart,1); }
                else
                {
                    // An empty string and a space both map to the blank frame in Numbers.
                    place_units.c = "";
                }
                if (isTens) { place_tens.c = Global.Clicks.ToString().Substring(tensStart, 1); }
                else
                {
                    place_tens.c = "";
                }
                if (isHundreds) { place_hundreds.c = Global.Clicks.ToString().Substring(hunStart, 1); }
                else
                {
                    place_hundreds.c = "";
                }
                if (isThousands) { place_thousands.c = Global.Clicks.ToString().Substring(thouStart, 1); }
                else
                {
                    place_thousands.c = "";
                }
                if (isTenThousands) { place_tenThousands.c = Global.Clicks.ToString().Substring(tenThouStart, 1); }
                else
                {
                    place_tenThousands.c = "";
                }
                if (isHunThousands) { place_hunThousands.c = Global.Clicks.ToString().Substring(hunThouStart, 1); }
                else
                {
                    place_hunThousands.c = "";
                }
                if (isMillions) { place_millions.c = Global.Clicks.ToString().Substring(millStart, 1); }
                else
                {
                    place_millions.c = "";
                }
                if (isTenMillions) { place_tenMillions.c = Global.Clicks.ToString().Substring(tenMillStart, 1); }
                else
                {
                    place_tenMillions.c = "";
                }
                if (isHunMillions) { place_hunMillions.c = Global.Clicks.ToString().Substring(hunMillStart, 1); }
                else
                {
                    place_hunMillions.c = "";
                }
                if (isBillions) { place_billions.c = Global.Clicks.ToString().Substring(billStart, 1); }
                else
                {
                    place_billions.c = "";
                }
                if (isTenBillions) { place_tenBillions.c = Global.Clicks.ToString().Substring(tenBillStart, 1); }
                else
                {
                    place_tenBillions.c = "";
                }
                if (isHunBillions) { place_hunBillions.c = Global.Clicks.ToString().Substring(hunBillStart, 1); }
                else
                {
                    place_hunBillions.c = "";
                }
                if (isTrillions) { place_trillions.c = Global.Clicks.ToString().Substring(trillStart, 1); }
                else
                {
                    place_trillions.c = "";
                }
                if (isTenTrillions) { place_tenTrillions.c = Global.Clicks.ToString().Substring(tenTrillStart, 1); }
                else
                {
                    place_tenTrillions.c = "";
                }
                if (isHunTrillions) { place_hunTrillions.c = Global.Clicks.ToString().Substring(hunTrillStart, 1); }
                else
                {
                    place_hunTrillions.c = "";
                }

                // Stored only after every place is written, so the next frame skips the refresh
                // unless the count changes again.
                holdingNumber = Global.Clicks;
            }
        }

        /// <summary>
        /// Length 1: only units is on, reading index 0, so "7" shows a single "7". All other flags
        /// are cleared, which blanks any digits left from a longer count.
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
            isMillions= false;
            isTenMillions = false;
            isHunMillions = false;
            isBillions= false;
            isTenBillions = false;
            isHunBillions= false;
            isTrillions= false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Length 2: units reads index 1 and tens reads index 0, so "42" puts "2" in units and "4"
        /// in tens.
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
        /// Length 3: units, tens and hundreds read indices 2, 1 and 0, so "305" shows "3", "0", "5"
        /// from left to right.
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
        /// Length 4: units through thousands read indices 3 down to 0, so "1234" gives units "4"
        /// and thousands "1".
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
        /// Length 5: ten thousands reads index 0 and units index 4, so "50000" shows "5" followed
        /// by four "0" glyphs.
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
        /// Length 6: the six lowest places read indices 5 down to 0, so "999999" fills units
        /// through hundred thousands with "9".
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
        /// Length 7: millions reads index 0 and units index 6, so "1000000" shows "1" followed by
        /// six "0" glyphs.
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
        /// Length 8: ten millions reads index 0 and units index 7, so in "12345678" ten millions
        /// shows "1" and tens shows "7".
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
        /// Length 9: hundred millions reads index 0 and units index 8. Each place's index is 8
        /// minus its distance from units.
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
        /// Length 10: billions reads index 0, so 1000000000 shows "1" in billions with nine "0"
        /// glyphs to its right.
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
        /// Length 11: ten billions reads index 0 and units index 10. The three trillion places stay
        /// off and show blanks.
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
        /// Length 12: twelve places are on, reading indices 11 down to 0. Only the three trillion
        /// places stay cleared.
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
        /// Length 13: trillions reads index 0 and units index 12. Ten trillions and hundred
        /// trillions stay blank.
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
        /// Length 14: every place except hundred trillions is on, with ten trillions reading index
        /// 0 and units index 13.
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
        /// Length 15: every flag is on, with hundred trillions reading index 0 and units index 14.
        /// This is the longest string the fifteen glyphs can hold, and nothing lies above it to
        /// clear.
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
