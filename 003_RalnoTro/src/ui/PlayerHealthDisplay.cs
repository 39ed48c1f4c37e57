/*
 * Renders Global.PlayerHealth as red digit glyphs, one Health entity per decimal place, laid right
 * to left from the units glyph at startingPositionX + 112 in 8-pixel steps. Added creates the
 * glyphs in the scene, so it has to run before Update writes to them. Update does work only when
 * health differs from the last value drawn: it picks a layout method by the length of the decimal
 * string, then copies one character into each place that layout enabled. The flags and start
 * indices are shared fields written by the layout methods and read by Update.
 */
using Otter;

namespace RalnoTro.ui
{
    /// <summary>
    /// Shows the player's health digit by digit from Global.PlayerHealth, one Health glyph
    /// per decimal place, up to seven places. A longer value matches no size branch and keeps the
    /// previous layout.
    /// </summary>
    class PlayerHealthDisplay : Entity
    {
        /// <summary>
        /// Glyph entities created in Added. Update writes each one's c field with either one
        /// character of the health string or an empty string.
        /// </summary>
        public Health place_units, place_tens, place_hundreds, place_thousands, place_tenThousands, place_hunThousands, place_millions;
        /// <summary>
        /// Last health value drawn. It starts at 0, so a health of 0 at startup never triggers a
        /// redraw, and the '0' glyphs Added put in units and tens stay shown.
        /// </summary>
        public long holdingNumber = 0;
        /// <summary>
        /// Character count of the health string. A minus sign counts, so -5 gives size 2, Tens()
        /// runs, tens shows '-' and units shows '5'.
        /// </summary>
        public int size = 0;
        /// <summary>
        /// Which places take a character from the health string. Written by the layout methods and
        /// read by Update.
        /// </summary>
        public bool isUnit = false, isTens = false, isHundreds = false, isThousands = false, isTenThousands = false, isHunThousands = false, isMillions = false;
        /// <summary>
        /// Index into the health string for each place. The highest enabled place reads index 0 and
        /// units reads size - 1.
        /// </summary>
        int unitsStart = 0, tensStart = 0, hunStart = 0, thouStart = 0, tenThouStart = 0, hunThouStart = 0, millStart = 0;
        /// <summary>
        /// Origin for the glyph offsets: millions sits at +64 and units at +112.
        /// </summary>
        int startingPositionX = 16, startingPositionY = 16;
        /// <summary>
        /// Stores the origin only; no glyphs exist until Added runs.
        /// </summary>
        public PlayerHealthDisplay(int spx, int spy)
        {
            startingPositionX = spx;
            startingPositionY = spy;
        }

        /// <summary>
        /// Adds the seven glyphs to Global.GAME.Scene, each 8 pixels left of the place below it.
        /// </summary>
        public override void Added()
        {
            base.Added();

            Global.GAME.Scene.Add(place_units = new Health(startingPositionX + 112, startingPositionY, "0", Color.FromBytes(255, 0, 0)));
            Global.GAME.Scene.Add(place_tens = new Health(startingPositionX + 104, startingPositionY, "0", Color.FromBytes(255, 0, 0)));
            Global.GAME.Scene.Add(place_hundreds = new Health(startingPositionX + 96, startingPositionY, " ", Color.FromBytes(255, 0, 0)));
            Global.GAME.Scene.Add(place_thousands = new Health(startingPositionX + 88, startingPositionY, " ", Color.FromBytes(255, 0, 0)));
            Global.GAME.Scene.Add(place_tenThousands = new Health(startingPositionX + 80, startingPositionY, " ", Color.FromBytes(255, 0, 0)));
            Global.GAME.Scene.Add(place_hunThousands = new Health(startingPositionX + 72, startingPositionY, " ", Color.FromBytes(255, 0, 0)));
            Global.GAME.Scene.Add(place_millions = new Health(startingPositionX + 64, startingPositionY, " ", Color.FromBytes(255, 0, 0)));
        }

        public override void Update()
        {
            base.Update();
            // Example: health drops from 100 to 95. Size becomes 2 and Tens() sets units to index
            // 1 and tens to index 0, so the glyphs show '9' and '5'. Hundreds is set to an empty
            // string because Tens() turned its flag off.
            if (holdingNumber != Global.PlayerHealth)
            {
                size = Global.PlayerHealth.ToString().Length;
                if (size == 1) Units();
                if (size == 2) Tens();
                if (size == 3) Hundreds();
                if (size == 4) Thousands();
                if (size == 5) TenThousands();
                if (size == 6) HunThousands();
                if (size == 7) Millions();
                if (isUnit) place_units.c = Global.PlayerHealth.ToString().Substring(unitsStart, 1);
                else place_units.c = "";
                if (isTens) place_tens.c = Global.PlayerHealth.ToString().Substring(tensStart, 1);
                else place_tens.c = "";
                if (isHundreds) place_hundreds.c = Global.PlayerHealth.ToString().Substring(hunStart, 1);
                else place_hundreds.c = "";
                if (isThousands) place_thousands.c = Global.PlayerHealth.ToString().Substring(thouStart, 1);
                else place_thousands.c = "";
                if (isTenThousands) place_tenThousands.c = Global.PlayerHealth.ToString().Substring(tenThouStart, 1);
                else place_tenThousands.c = "";
                if (isHunThousands) place_hunThousands.c = Global.PlayerHealth.ToString().Substring(hunThouStart, 1);
                else place_hunThousands.c = "";
                if (isMillions) place_millions.c = Global.PlayerHealth.ToString().Substring(millStart, 1);
                else place_millions.c = "";
                // Cache the value only after all places are written, so the next frames skip the
                // work until health changes again.
                holdingNumber = Global.PlayerHealth;
            }
        }
        
        /// <summary>
        /// One character: units reads index 0, and every higher place is switched off.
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
        }
        /// <summary>
        /// Two characters: tens reads index 0 and units reads index 1, so the first character of
        /// the string lands in the highest shown place.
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
            isHunThousands = false;
            isMillions = false;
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
            isHunThousands = false;
            isMillions = false;
        }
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
        }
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
        }
        /// <summary>
        /// Seven characters, the widest layout: millions reads index 0, down to units at index 6.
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
        }
    }
}
