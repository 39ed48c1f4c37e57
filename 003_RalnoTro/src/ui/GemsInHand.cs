/*
 * Shows Global.GemsInHand as up to three right-aligned digits, one MovingNumbers glyph per place.
 * Added creates the glyphs, and Update changes their characters only when the count differs from
 * the last value shown. The length of the count's text picks Units, Tens or Hundreds, which set
 * the flags and indices Update uses.
 */
using Otter;

namespace RalnoTro.ui
{
    class GemsInHand : Entity
    {
        public MovingNumbers place_units, place_tens, place_hundreds;
        public long holdingNumber = 0;
        public int size = 0;
        public bool isUnit = false, isTens = false, isHundreds = false;
        int unitsStart = 0, tensStart = 0, hunStart = 0;
        /// <summary>
        /// Defaults that the constructor always replaces.
        /// </summary>
        int startingPositionX = -100, startingPositionY = 462;
        public GemsInHand(int spX, int spY)
        {
            startingPositionX = spX;
            startingPositionY = spY;
        }
        public override void Added()
        {
            base.Added();

            // Units is at X+112, with tens and hundreds 8 and 16 pixels to its left, all in one
            // colour. Only units starts as "0".
            Global.GAME.Scene.Add(place_units = new MovingNumbers(startingPositionX + 112, startingPositionY, "0", Color.FromBytes(3, 153, 209)));
            Global.GAME.Scene.Add(place_tens = new MovingNumbers(startingPositionX + 104, startingPositionY, " ", Color.FromBytes(3, 153, 209)));
            Global.GAME.Scene.Add(place_hundreds = new MovingNumbers(startingPositionX + 96, startingPositionY, " ", Color.FromBytes(3, 153, 209)));
        }

        public override void Update()
        {
            base.Update();
            // Because holdingNumber starts at 0, a count of 0 leaves the initial "0" in place
            // without a rebuild.
            if (holdingNumber != Global.GemsInHand)
            {
                size = Global.GemsInHand.ToString().Length;
                if (size == 1) Units();
                if (size == 2) Tens();
                if (size == 3) Hundreds();
                // Traced for 42: Tens sets unitsStart 1, giving '2', and tensStart 0, giving '4'.
                // The hundreds place is cleared to "".
                if (isUnit) place_units.c = Global.GemsInHand.ToString().Substring(unitsStart, 1);
                else place_units.c = "";
                if (isTens) place_tens.c = Global.GemsInHand.ToString().Substring(tensStart, 1);
                else place_tens.c = "";
                if (isHundreds) place_hundreds.c = Global.GemsInHand.ToString().Substring(hunStart, 1);
                else place_hundreds.c = "";
                holdingNumber = Global.GemsInHand;
            }
        }
        public void Units()
        {
            isUnit = true;
            unitsStart = 0;
            isTens = false;
            isHundreds = false;
        }
        public void Tens()
        {
            isUnit = true;
            unitsStart = 1;

            isTens = true;
            tensStart = 0;
            isHundreds = false;
        }
        public void Hundreds()
        {
            isUnit = true;
            unitsStart = 2;

            isTens = true;
            tensStart = 1;

            isHundreds = true;
            hunStart = 0;
        }
    }
}
