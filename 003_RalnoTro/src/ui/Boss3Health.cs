/*
 * Draws Global.GhostHealth as up to seven right-aligned digits, one MovingNumbers glyph per
 * decimal place. Added builds the glyphs before any Update can write to them. Whenever the health
 * differs from the value last shown, Update converts it to text, and the text's length chooses a
 * setter. The setter records which places are in use and where each place's digit sits in the
 * text, and Update then copies one character into each used glyph and blanks the rest.
 */
using Otter;

namespace RalnoTro.ui
{
    class Boss3Health : Entity
    {
        public MovingNumbers place_units, place_tens, place_hundreds, place_thousands, place_tenThousands, place_hunThousands, place_millions;
        /// <summary>
        /// Last health written out. It starts at 0, so the body of Update stays idle while the
        /// health is 0, and the strings from Added remain on screen.
        /// </summary>
        public long holdingNumber = 0;
        public int size = 0;
        /// <summary>
        /// Set by the setters; true means the place gets a character from the health string, false
        /// means it gets "".
        /// </summary>
        public bool isUnit = false, isTens = false, isHundreds = false, isThousands = false, isTenThousands = false, isHunThousands = false, isMillions = false;
        /// <summary>
        /// Character index per place: the length minus one for units, decreasing by one per place
        /// to the leftward.
        /// </summary>
        int unitsStart = 0, tensStart = 0, hunStart = 0, thouStart = 0, tenThouStart = 0, hunThouStart = 0, millStart = 0;
        int startingPositionX = 16, startingPositionY = 16;
        public Boss3Health(int spx, int spy)
        {
            startingPositionX = spx;
            startingPositionY = spy;
        }
        public override void Added()
        {
            base.Added();
            // Units sits furthest right at X+112, and each higher place is 8 pixels further left,
            // ending at X+64. All seven share one colour, and only the two rightmost start as "0".
            Global.GAME.Scene.Add(place_units = new MovingNumbers(startingPositionX + 112, startingPositionY, "0", Color.FromBytes(37, 119, 28)));
            Global.GAME.Scene.Add(place_tens = new MovingNumbers(startingPositionX + 104, startingPositionY, "0", Color.FromBytes(37, 119, 28)));
            Global.GAME.Scene.Add(place_hundreds = new MovingNumbers(startingPositionX + 96, startingPositionY, " ", Color.FromBytes(37, 119, 28)));
            Global.GAME.Scene.Add(place_thousands = new MovingNumbers(startingPositionX + 88, startingPositionY, " ", Color.FromBytes(37, 119, 28)));
            Global.GAME.Scene.Add(place_tenThousands = new MovingNumbers(startingPositionX + 80, startingPositionY, " ", Color.FromBytes(37, 119, 28)));
            Global.GAME.Scene.Add(place_hunThousands = new MovingNumbers(startingPositionX + 72, startingPositionY, " ", Color.FromBytes(37, 119, 28)));
            Global.GAME.Scene.Add(place_millions = new MovingNumbers(startingPositionX + 64, startingPositionY, " ", Color.FromBytes(37, 119, 28)));
        }

        public override void Update()
        {
            base.Update();
            // The rebuild is skipped on frames where the health is unchanged.
            if (holdingNumber != Global.GhostHealth)
            {
                // For example, 705 gives length 3, so Hundreds is selected.
                size = Global.GhostHealth.ToString().Length;
                // Every setter assigns all seven flags, so a place left over from a longer value
                // is switched off, as when 10000 falls to 9999.
                if (size == 1) Units();
                if (size == 2) Tens();
                if (size == 3) Hundreds();
                if (size == 4) Thousands();
                if (size == 5) TenThousands();
                if (size == 6) HunThousands();
                if (size == 7) Millions();
                // Traced for 705: unitsStart 2 gives '5', tensStart 1 gives '0', hunStart 0 gives
                // '7', and the four higher places become "".
                if (isUnit) place_units.c = Global.GhostHealth.ToString().Substring(unitsStart, 1);
                else place_units.c = "";
                if (isTens) place_tens.c = Global.GhostHealth.ToString().Substring(tensStart, 1);
                else place_tens.c = "";
                if (isHundreds) place_hundreds.c = Global.GhostHealth.ToString().Substring(hunStart, 1);
                else place_hundreds.c = "";
                if (isThousands) place_thousands.c = Global.GhostHealth.ToString().Substring(thouStart, 1);
                else place_thousands.c = "";
                if (isTenThousands) place_tenThousands.c = Global.GhostHealth.ToString().Substring(tenThouStart, 1);
                else place_tenThousands.c = "";
                if (isHunThousands) place_hunThousands.c = Global.GhostHealth.ToString().Substring(hunThouStart, 1);
                else place_hunThousands.c = "";
                if (isMillions) place_millions.c = Global.GhostHealth.ToString().Substring(millStart, 1);
                else place_millions.c = "";
                // Written after the glyphs so the comparison above matches on the next frame.
                holdingNumber = Global.GhostHealth;
            }
        }
        /// <summary>
        /// With one digit, only units is enabled and reads index 0.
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
        /// Seven digits enable every place; millions reads index 0 and units reads index 6.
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
