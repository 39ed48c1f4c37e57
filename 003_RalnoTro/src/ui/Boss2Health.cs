/*
 * Shows Global.PrairieDogHealth as up to seven right-aligned digits, with one MovingNumbers glyph
 * per decimal place. Added creates the seven glyphs, and Update writes into their c fields, so
 * Update relies on Added having run. When the value changes, Update takes its decimal string and
 * uses the string's length to pick one place-setting method. That method sets the flag and
 * start-index fields, and Update reads those fields to give each glyph its digit or an empty
 * string.
 */
using Otter;

namespace RalnoTro.ui
{
    class Boss2Health : Entity
    {
        public MovingNumbers place_units, place_tens, place_hundreds, place_thousands, place_tenThousands, place_hunThousands, place_millions;
        /// <summary>
        /// Last value written to the glyphs. Because it starts at 0, a health of 0 never triggers a
        /// rebuild, so the glyphs keep the strings set in Added: "0" in the two rightmost places
        /// and " " elsewhere.
        /// </summary>
        public long holdingNumber = 0;
        public int size = 0;
        /// <summary>
        /// One flag per decimal place; when a flag is cleared, Update gives that glyph an empty
        /// string.
        /// </summary>
        public bool isUnit = false, isTens = false, isHundreds = false, isThousands = false, isTenThousands = false, isHunThousands = false, isMillions = false;
        /// <summary>
        /// Index of each place's digit within the health string. For a string of length n, units is
        /// n-1 and each higher place is one less, down to 0 for the leftmost digit.
        /// </summary>
        int unitsStart = 0, tensStart = 0, hunStart = 0, thouStart = 0, tenThouStart = 0, hunThouStart = 0, millStart = 0;
        int startingPositionX = 16, startingPositionY = 16;
        public Boss2Health(int spx, int spy)
        {
            startingPositionX = spx;
            startingPositionY = spy;
        }
        public override void Added()
        {
            base.Added();
            // Places step 8 pixels leftward, from X+112 for units to X+64 for millions, all on one
            // row and in one colour. Each glyph is kept in a field so Update can change its
            // character later.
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
            if (holdingNumber != Global.PrairieDogHealth)
            {
                // The digit count decides which places are shown; for example, 4321 has length 4
                // and selects Thousands.
                size = Global.PrairieDogHealth.ToString().Length;
                // The sizes are distinct, so at most one setter runs. Each setter writes every
                // flag, so a drop such as 1000 to 999 clears isThousands.
                if (size == 1) Units();
                if (size == 2) Tens();
                if (size == 3) Hundreds();
                if (size == 4) Thousands();
                if (size == 5) TenThousands();
                if (size == 6) HunThousands();
                if (size == 7) Millions();
                // Traced for 4321: unitsStart 3 gives '1', tensStart 2 gives '2', hunStart 1 gives
                // '3' and thouStart 0 gives '4'. The three higher places get "".
                if (isUnit) place_units.c = Global.PrairieDogHealth.ToString().Substring(unitsStart, 1);
                else place_units.c = "";
                if (isTens) place_tens.c = Global.PrairieDogHealth.ToString().Substring(tensStart, 1);
                else place_tens.c = "";
                if (isHundreds) place_hundreds.c = Global.PrairieDogHealth.ToString().Substring(hunStart, 1);
                else place_hundreds.c = "";
                if (isThousands) place_thousands.c = Global.PrairieDogHealth.ToString().Substring(thouStart, 1);
                else place_thousands.c = "";
                if (isTenThousands) place_tenThousands.c = Global.PrairieDogHealth.ToString().Substring(tenThouStart, 1);
                else place_tenThousands.c = "";
                if (isHunThousands) place_hunThousands.c = Global.PrairieDogHealth.ToString().Substring(hunThouStart, 1);
                else place_hunThousands.c = "";
                if (isMillions) place_millions.c = Global.PrairieDogHealth.ToString().Substring(millStart, 1);
                else place_millions.c = "";
                // Stored last, so later frames skip the rebuild until the health changes again.
                holdingNumber = Global.PrairieDogHealth;
            }
        }
        /// <summary>
        /// Each setter turns on the places up to its own and counts their start indices back from
        /// the last character. Units covers a one-digit string.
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
        /// Seven-digit case: units reads index 6 and millions reads index 0, the largest length
        /// this display handles.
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
