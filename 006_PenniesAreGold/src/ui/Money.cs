/*
 * Shows Global.numberOfCoins as up to five right-aligned orange digits with no shadow. Added
 * creates one Numbers entity per place in Global.GAME.Scene, with units at +112 and each higher
 * place 8 pixels further left. Update does work only when the coin count differs from
 * holdingNumber. It measures the count's decimal string, lets Units through TenThousands set which
 * places show and which index each reads, then writes one character per shown place and "" to the
 * others.
 */
using Otter;
using PenniesAreGold;

namespace PenniesAreGold.ui
{
    class Money : Entity
    {
        /// <summary>
        /// Cached coin count. Starting at 0 means a count of 0 causes no update, leaving "0" in
        /// units and tens from Added.
        /// </summary>
        public int holdingNumber = 0;
        public int size = 0;
        public bool isUnit = false, isTens = false, isHundreds = false, isThousands = false, isTenThousands = false;
        /// <summary>
        /// String index each place reads; units always reads the last character.
        /// </summary>
        int unitsStart = 0, tensStart = 0, hunStart = 0, thouStart = 0, tenThouStart = 0;
        int startingPositionX = 16, startingPositionY = 2;

        public Numbers place_units, place_tens, place_hundreds, place_thousands, place_tenThousands;

        public Money(int spx, int spy)
        {
            startingPositionX = spx;
            startingPositionY = spy;
        }
        public override void Added()
        {
            base.Added();
            // Units at +112, tens at +104, and so on in 8-pixel steps, all at the same y and layer
            // -10.
            place_units = new Numbers(startingPositionX + 112, startingPositionY, "0", Color.Orange, 1, -10);
            Global.GAME.Scene.Add(place_units);

            place_tens = new Numbers(startingPositionX + 104, startingPositionY, "0", Color.Orange, 1, -10);
            Global.GAME.Scene.Add(place_tens);

            // Hundreds and above start as a space, which Numbers shows as its blank frame.
            place_hundreds = new Numbers(startingPositionX + 96, startingPositionY, " ", Color.Orange, 1, -10);
            Global.GAME.Scene.Add(place_hundreds);

            place_thousands = new Numbers(startingPositionX + 88, startingPositionY, " ", Color.Orange, 1, -10);
            Global.GAME.Scene.Add(place_thousands);

            place_tenThousands = new Numbers(startingPositionX + 80, startingPositionY, " ", Color.Orange, 1, -10);
            Global.GAME.Scene.Add(place_tenThousands);
        }
        public override void Update()
        {
            base.Update();
            X = this.Scene.CameraX + startingPositionX;
            Y = this.Scene.CameraY + startingPositionY;

            if (holdingNumber != Global.numberOfCoins)
            {
                // For example, 1205 coins has length 4, so Thousands sets indices 3, 2, 1 and 0.
                // Units shows '5', tens '0', hundreds '2', thousands '1', and ten-thousands gets
                // "".
                size = Global.numberOfCoins.ToString().Length;

                // Lengths outside one to five call no layout and keep the previous flags and
                // indices.
                if (size == 1) Units();
                if (size == 2) Tens();
                if (size == 3) Hundreds();
                if (size == 4) Thousands();   
                if (size == 5) TenThousands();

                if (isUnit == true) place_units.c = Global.numberOfCoins.ToString().Substring(unitsStart, 1); else place_units.c = "";
                if (isTens == true) place_tens.c = Global.numberOfCoins.ToString().Substring(tensStart, 1); else place_tens.c = "";
                if (isHundreds == true) place_hundreds.c = Global.numberOfCoins.ToString().Substring(hunStart, 1); else place_hundreds.c = "";
                if (isThousands == true) place_thousands.c = Global.numberOfCoins.ToString().Substring(thouStart, 1); else place_thousands.c = "";
                if (isTenThousands == true) place_tenThousands.c = Global.numberOfCoins.ToString().Substring(tenThouStart, 1); else place_tenThousands.c = "";

                // Updated after all places are written, so unchanged counts skip the block on
                // later frames.
                holdingNumber = Global.numberOfCoins;
            }
        }

        /// <summary>
        /// One digit: only units shows, reading index 0, and every other place is turned off.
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
        /// <summary>
        /// Four digits: units reads index 3 down to thousands at index 0; ten-thousands stays off.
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
        }
    }
}
