/*
 * Shows Global.TroopBuildingCost as up to five right-aligned digits, each drawn twice: a black
 * copy, and an orange copy one pixel right and one pixel down from it. Added creates the ten
 * Numbers entities in Global.GAME.Scene. After that, Update does work only when the cost differs
 * from the cached holdingNumber. It takes the length of the cost's decimal string, lets one of
 * Units through TenThousands choose which places show and which string index each reads, and
 * copies one character into each orange place and its shadow. The Numbers entities keep themselves
 * fixed relative to the camera, so after Added, Cost only changes which characters they show.
 */
using Otter;
using PenniesAreGold;

namespace PenniesAreGold.ui
{
    class Cost : Entity
    {
        /// <summary>
        /// Last value written to the digits. It starts at 0, so while the cost stays 0 Update
        /// changes nothing and the glyphs set in Added remain: "0" in units and tens, blanks above.
        /// </summary>
        public int holdingNumber = 0;
        public int size = 0;
        /// <summary>
        /// Which places show a digit. Every layout method sets all five flags, so they always
        /// describe the latest length.
        /// </summary>
        public bool isUnit = false, isTens = false, isHundreds = false, isThousands = false, isTenThousands = false;
        /// <summary>
        /// String index each shown place reads. The units place always reads the last character, at
        /// length minus 1.
        /// </summary>
        int unitsStart = 0, tensStart = 0, hunStart = 0, thouStart = 0, tenThouStart = 0;
        int startingPositionX = 16, startingPositionY = 2;

        /// <summary>
        /// Orange digits, placed at 8-pixel steps from +81 to +113, so units is rightmost and
        /// ten-thousands leftmost.
        /// </summary>
        public Numbers place_units, place_tens, place_hundreds, place_thousands, place_tenThousands;
        /// <summary>
        /// Black copies, set to the same characters as the orange places after each change.
        /// </summary>
        public Numbers shadow_units, shadow_tens, shadow_hundreds, shadow_thousands, shadow_tenThousands;

        public Cost(int spx, int spy)
        {
            startingPositionX = spx;
            startingPositionY = spy;
        }
        public override void Added()
        {
            base.Added();
            // The shadow sits at the origin and its orange digit one pixel right and down, so the
            // black shows above and to the left of each orange glyph.
            shadow_units = new Numbers(startingPositionX + 112, startingPositionY, "0", Color.Black, 1, -10);
            Global.GAME.Scene.Add(shadow_units);
            place_units = new Numbers(startingPositionX + 113, startingPositionY + 1, "0", Color.Orange, 1, -10);
            Global.GAME.Scene.Add(place_units);

            shadow_tens = new Numbers(startingPositionX + 104, startingPositionY, "0", Color.Black, 1, -10);
            Global.GAME.Scene.Add(shadow_tens);
            place_tens = new Numbers(startingPositionX + 105, startingPositionY + 1, "0", Color.Orange, 1, -10);
            Global.GAME.Scene.Add(place_tens);

            // Places above tens start as a space, which Numbers draws with the same frame as an
            // empty string.
            shadow_hundreds = new Numbers(startingPositionX + 96, startingPositionY, " ", Color.Black, 1, -10);
            Global.GAME.Scene.Add(shadow_hundreds);
            place_hundreds = new Numbers(startingPositionX + 97, startingPositionY + 1, " ", Color.Orange, 1, -10);
            Global.GAME.Scene.Add(place_hundreds);

            shadow_thousands = new Numbers(startingPositionX + 88, startingPositionY, " ", Color.Black, 1, -10);
            Global.GAME.Scene.Add(shadow_thousands);
            place_thousands = new Numbers(startingPositionX + 89, startingPositionY + 1, " ", Color.Orange, 1, -10);
            Global.GAME.Scene.Add(place_thousands);

            shadow_tenThousands = new Numbers(startingPositionX + 80, startingPositionY, " ", Color.Black, 1, -10);
            Global.GAME.Scene.Add(shadow_tenThousands);
            place_tenThousands = new Numbers(startingPositionX + 81, startingPositionY + 1, " ", Color.Orange, 1, -10);
            Global.GAME.Scene.Add(place_tenThousands);
        }
        public override void Update()
        {
            base.Update();
            // Cost's own position follows the camera, but the digits are placed by their own
            // Numbers.Update, not from this X and Y.
            X = this.Scene.CameraX + startingPositionX;
            Y = this.Scene.CameraY + startingPositionY;

            if (holdingNumber != Global.TroopBuildingCost)
            {
                // For example, a cost of 347 has length 3, so Hundreds sets unitsStart 2,
                // tensStart 1 and hunStart 0. The places then read '7', '4' and '3', and thousands
                // and ten-thousands are set to "".
                size = Global.TroopBuildingCost.ToString().Length;

                // Only lengths one to five choose a layout; any other length keeps the flags and
                // indices from the previous change.
                if (size == 1) Units();
                if (size == 2) Tens();
                if (size == 3) Hundreds();
                if (size == 4) Thousands();
                if (size == 5) TenThousands();

                // Hidden places get an empty string, which Numbers shows with the same frame as a
                // space.
                if (isUnit == true) place_units.c = Global.TroopBuildingCost.ToString().Substring(unitsStart, 1); else place_units.c = "";
                if (isTens == true) place_tens.c = Global.TroopBuildingCost.ToString().Substring(tensStart, 1); else place_tens.c = "";
                if (isHundreds == true) place_hundreds.c = Global.TroopBuildingCost.ToString().Substring(hunStart, 1); else place_hundreds.c = "";
                if (isThousands == true) place_thousands.c = Global.TroopBuildingCost.ToString().Substring(thouStart, 1); else place_thousands.c = "";
                if (isTenThousands == true) place_tenThousands.c = Global.TroopBuildingCost.ToString().Substring(tenThouStart, 1); else place_tenThousands.c = "";

                // The black shadows show the same characters as the orange digits over them.
                shadow_units.c = place_units.c; shadow_tens.c = place_tens.c; shadow_hundreds.c = place_hundreds.c;
                shadow_thousands.c = place_thousands.c; shadow_tenThousands.c = place_tenThousands.c;

                // Stored only after every place is written, so later frames skip this block until
                // the cost changes again.
                holdingNumber = Global.TroopBuildingCost;
            }
        }

        /// <summary>
        /// One digit: only units shows, reading index 0.
        /// </summary>
        public void Units()
        {
            isUnit = true;
            unitsStart = 0;
            isTens = false;
            isHundreds = false;
            isThousands = false;
            isTenThousands = false;
        }
        public void Tens()
        {
            isUnit = true;
            unitsStart = 1;
            isTens = true;
            tensStart = 0;
            isHundreds = false;
            isThousands = false;
            isTenThousands = false;
        }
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
        }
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
        }
        /// <summary>
        /// Each layout gives a place the index "length minus place", counting units as place 1.
        /// With five digits, units reads 4 and ten-thousands reads 0.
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
        }
    }
}
