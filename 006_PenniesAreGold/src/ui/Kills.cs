/*
 * Shows Global.kills as up to five right-aligned digits, all in one colour and with no shadow
 * copies. Added creates one Numbers entity per place in Global.GAME.Scene, with units at +112 and
 * each higher place 8 pixels further left. Update does work only when Global.kills differs from
 * holdingNumber. It takes the length of the decimal string, picks a layout with Units through
 * TenThousands, copies one character into each shown place and blanks the rest.
 */
using Otter;
using PenniesAreGold;

namespace PenniesAreGold.ui
{
    class Kills : Entity
    {
        /// <summary>
        /// Cached count. It starts at 0, so a count of 0 never triggers an update and the initial
        /// "0" glyphs in units and tens stay.
        /// </summary>
        public int holdingNumber = 0;
        public int size = 0;
        public bool isUnit = false, isTens = false, isHundreds = false, isThousands = false, isTenThousands = false;
        /// <summary>
        /// Per-place index into the decimal string; units always gets the last index.
        /// </summary>
        int unitsStart = 0, tensStart = 0, hunStart = 0, thouStart = 0, tenThouStart = 0;
        int startingPositionX = 16, startingPositionY = 2;

        public Numbers place_units, place_tens, place_hundreds, place_thousands, place_tenThousands;

        public Kills(int spx, int spy)
        {
            startingPositionX = spx;
            startingPositionY = spy;
        }
        public override void Added()
        {
            base.Added();
            // Every place uses the same colour built from RGBA bytes, at layer -10.
            place_units = new Numbers(startingPositionX + 112, startingPositionY, "0", Color.FromBytes(255, 50, 50, 255), 1, -10);
            Global.GAME.Scene.Add(place_units);

            place_tens = new Numbers(startingPositionX + 104, startingPositionY, "0", Color.FromBytes(255, 50, 50, 255), 1, -10);
            Global.GAME.Scene.Add(place_tens);

            // Higher places start as a space, drawn with the blank frame.
            place_hundreds = new Numbers(startingPositionX + 96, startingPositionY, " ", Color.FromBytes(255, 50, 50, 255), 1, -10);
            Global.GAME.Scene.Add(place_hundreds);

            place_thousands = new Numbers(startingPositionX + 88, startingPositionY, " ", Color.FromBytes(255, 50, 50, 255), 1, -10);
            Global.GAME.Scene.Add(place_thousands);

            place_tenThousands = new Numbers(startingPositionX + 80, startingPositionY, " ", Color.FromBytes(255, 50, 50, 255), 1, -10);
            Global.GAME.Scene.Add(place_tenThousands);
        }
        public override void Update()
        {
            base.Update();
            X = this.Scene.CameraX + startingPositionX;
            Y = this.Scene.CameraY + startingPositionY;

            if (holdingNumber != Global.kills)
            {
                // For example, 12 kills has length 2, so Tens sets unitsStart 1 and tensStart 0.
                // Units reads '2', tens reads '1', and hundreds and above get "".
                size = Global.kills.ToString().Length;

                // Only lengths one to five choose a layout; other lengths keep the previous flags
                // and indices.
                if (size == 1) Units();
                if (size == 2) Tens();
                if (size == 3) Hundreds();
                if (size == 4) Thousands();
                if (size == 5) TenThousands();

                if (isUnit == true) place_units.c = Global.kills.ToString().Substring(unitsStart, 1); else place_units.c = "";
                if (isTens == true) place_tens.c = Global.kills.ToString().Substring(tensStart, 1); else place_tens.c = "";
                if (isHundreds == true) place_hundreds.c = Global.kills.ToString().Substring(hunStart, 1); else place_hundreds.c = "";
                if (isThousands == true) place_thousands.c = Global.kills.ToString().Substring(thouStart, 1); else place_thousands.c = "";
                if (isTenThousands == true) place_tenThousands.c = Global.kills.ToString().Substring(tenThouStart, 1); else place_tenThousands.c = "";

                // Caching after the writes limits the string work to frames where the count
                // changed.
                holdingNumber = Global.kills;
            }
        }

        public void Units()
        {
            isUnit = true;
            unitsStart = 0;
            isTens = false;
            isHundreds = false;
            isThousands = false;
            isTenThousands = false;
        }
        /// <summary>
        /// Two digits: units reads index 1 and tens reads index 0; the higher places are turned
        /// off.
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
        /// Five digits: all places show, with indices running from 4 for units down to 0 for
        /// ten-thousands.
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
