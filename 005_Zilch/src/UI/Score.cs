/*
 * Shows Global.Score as up to fifteen digit slots. Each slot is a Numbers entity that holds one
 * character, and each is added to the current game scene when this entity is added. When the score
 * differs from the last value drawn, Update counts the digits in the score's string and calls the
 * helper for that count. The helper switches on the lowest slots and gives each one its index into
 * that string; Update then sets each slot to its character or blanks it. Added must run before
 * Update, because the slots it creates are used unguarded.
 */
using Otter;
using Zilch.Scenes;
using Zilch.entities;
using Zilch.Utilities;

namespace Zilch.UI
{
    class Score:Entity
    {
        /// <summary>
        /// Last score drawn. It starts at 0, so a score that is still 0 never triggers a redraw,
        /// and the initial "0" in the units and tens slots stays.
        /// </summary>
        public long holdingNumber = 0;
        /// <summary>
        /// Number of characters in the score's string, which picks the helper.
        /// </summary>
        public int size = 0;
        /// <summary>
        /// Each flag says whether its slot shows a character; a slot whose flag is off is set to an
        /// empty string.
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
        /// One slot per decimal place, from units upward. Each slot's character field is replaced
        /// on every redraw.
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
        /// Index into the score's string for each slot. The highest visible place gets 0 and units
        /// gets size - 1. A start value is only read while its flag is on, so stale values in
        /// hidden slots do no harm.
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
        /// Screen offset the slots are placed from; the leftmost (hundred-trillions) slot sits 10
        /// pixels left of it. Constructor arguments replace it.
        /// </summary>
        private int startingPositionX = 16;
        /// <summary>
        /// Vertical screen offset shared by every slot.
        /// </summary>
        private int startingPositionY = 2;

        /// <summary>
        /// Only stores the offsets; the slots are built later in Added, once the entity belongs to
        /// a scene.
        /// </summary>
        public Score(int spx, int spy) : base(0,0)
        {
            startingPositionX = spx;
            startingPositionY = spy;
        }
        /// <summary>
        /// Creates the fifteen digit slots once this entity is in a scene. Units sits at +270 and
        /// each higher place 20 pixels further left, ending with hundred trillions at -10. All use
        /// the same color, scale and layer.
        /// </summary>
        public override void Added()
        {
            base.Added();
            // Units and tens start as "0" and the higher places as a space, so the display reads
            // 00 until the first redraw.
            place_units = new Numbers(startingPositionX + 270, startingPositionY, "0", Color.Orange, 3.5f, -100,0);
            Global.GAME.Scene.Add(place_units);
            place_tens = new Numbers(startingPositionX + 250, startingPositionY, "0", Color.Orange, 3.5f, -100, 0);
            Global.GAME.Scene.Add(place_tens);
            place_hundreds = new Numbers(startingPositionX + 230, startingPositionY, " ", Color.Orange, 3.5f, -100, 0);
            Global.GAME.Scene.Add(place_hundreds);
            place_thousands = new Numbers(startingPositionX + 210, startingPositionY, " ", Color.Orange, 3.5f, -100, 0);
            Global.GAME.Scene.Add(place_thousands);
            place_tenThousands = new Numbers(startingPositionX + 190, startingPositionY, " ", Color.Orange, 3.5f, -100, 0);
            Global.GAME.Scene.Add(place_tenThousands);
            place_hunThousands = new Numbers(startingPositionX + 170, startingPositionY, " ", Color.Orange, 3.5f, -100, 0);
            Global.GAME.Scene.Add(place_hunThousands);
            place_millions = new Numbers(startingPositionX + 150, startingPositionY, " ", Color.Orange, 3.5f, -100, 0);
            Global.GAME.Scene.Add(place_millions);
            place_tenMillions = new Numbers(startingPositionX + 130, startingPositionY, " ", Color.Orange, 3.5f, -100, 0);
            Global.GAME.Scene.Add(place_tenMillions);
            place_hunMillions = new Numbers(startingPositionX + 110, startingPositionY, " ", Color.Orange, 3.5f, -100, 0);
            Global.GAME.Scene.Add(place_hunMillions);
            place_billions = new Numbers(startingPositionX + 90, startingPositionY, " ", Color.Orange, 3.5f, -100, 0);
            Global.GAME.Scene.Add(place_billions);
            place_tenBillions = new Numbers(startingPositionX + 70, startingPositionY, " ", Color.Orange, 3.5f, -100, 0);
            Global.GAME.Scene.Add(place_tenBillions);
            place_hunBillions = new Numbers(startingPositionX + 50, startingPositionY, " ", Color.Orange, 3.5f, -100, 0);
            Global.GAME.Scene.Add(place_hunBillions);
            place_trillions = new Numbers(startingPositionX + 30, startingPositionY, " ", Color.Orange, 3.5f, -100, 0);
            Global.GAME.Scene.Add(place_trillions);
            place_tenTrillions = new Numbers(startingPositionX + 10, startingPositionY, " ", Color.Orange, 3.5f, -100, 0);
            Global.GAME.Scene.Add(place_tenTrillions);
            place_hunTrillions = new Numbers(startingPositionX - 10, startingPositionY, " ", Color.Orange, 3.5f, -100, 0);
            Global.GAME.Scene.Add(place_hunTrillions);

        }
        public override void Update()
        {
            base.Update();
            // Moves this entity with the camera. The slots are separate entities and are not moved
            // here.
            X = Scene.CameraX + startingPositionX;
            Y = Scene.CameraY + startingPositionY;
            // Redraws only when the score has changed since the last draw.
            if (holdingNumber != Global.Score)
            {
                // For example, a score of 4520 gives "4520", size 4, so Thousands runs: thousands
                // reads index 0 ("4"), hundreds 1 ("5"), tens 2 ("2") and units 3 ("0"), and every
                // higher slot is blanked.
                size = Global.Score.ToString().Length;
                // Exactly one helper matches sizes 1 to 15. A longer string calls none, so the
                // flags and indices from the previous redraw are reused.
                if (size == 1)
                    Units();
                if (size == 2)
                    Tens();
                if (size == 3)
                    Hundreds();
                if (size == 4)
                    Thousands();
                if (size == 5)
                    TenThousands();
                if (size == 6)
                    HunThousands();
                if (size == 7)
                    Millions();
                if (size == 8)
                    TenMillions();
                if (size == 9)
                    HunMillions();
                if (size == 10)
                    Billions();
                if (size == 11)
                    TenBillions();
                if (size == 12)
                    HunBillions();
                if (size == 13)
                    Trillions();
                if (size == 14)
                    TenTrillions();
                if (size == 15)
                    HunTrillions();

                // Each of the fifteen blocks follows the same rule: a visible slot takes the
                // single character at its start index, and a hidden slot is cleared.
                if(isUnit==true)
                    place_units.c = Global.Score.ToString().Substring(unitsStart, 1);
                else
                {
                    place_units.c = "";
                }
                if (isTens == true)
                    place_tens.c = Global.Score.ToString().Substring(tensStart, 1);
                else
                {
                    place_tens.c = "";
                }
                if (isHundreds == true)
                    place_hundreds.c = Global.Score.ToString().Substring(hunStart, 1);
                else
                {
                    place_hundreds.c = "";
                }
                if (isThousands == true)
                    place_thousands.c = Global.Score.ToString().Substring(thouStart, 1);
                else
                {
                    place_thousands.c = "";
                }
                if (isTenThousands == true)
                    place_tenThousands.c = Global.Score.ToString().Substring(tenThouStart, 1);
                else
                {
                    place_tenThousands.c = "";
                }
                if (isHunThousands == true)
                    place_hunThousands.c = Global.Score.ToString().Substring(hunThouStart, 1);
                else
                {
                    place_hunThousands.c = "";
                }
                if (isMillions == true)
                    place_millions.c = Global.Score.ToString().Substring(millStart, 1);
                else
                {
                    place_millions.c = "";
                }
                if (isTenMillions == true)
                    place_tenMillions.c = Global.Score.ToString().Substring(tenMillStart, 1);
                else
                {
                    place_tenMillions.c = "";
                }
                if (isHunMillions == true)
                    place_hunMillions.c = Global.Score.ToString().Substring(hunMillStart, 1);
                else
                {
                    place_hunMillions.c = "";
                }
                if (isBillions == true)
                    place_billions.c = Global.Score.ToString().Substring(billStart, 1);
                else
                {
                    place_billions.c = "";
                }
                if (isTenBillions == true)
                    place_tenBillions.c = Global.Score.ToString().Substring(tenBillStart, 1);
                else
                {
                    place_tenBillions.c = "";
                }
                if (isHunBillions == true)
                    place_hunBillions.c = Global.Score.ToString().Substring(hunBillStart, 1);
                else
                {
                    place_hunBillions.c = "";
                }
                if (isTrillions == true)
                    place_trillions.c = Global.Score.ToString().Substring(trillStart, 1);
                else
                {
                    place_trillions.c = "";
                }
                if (isTenTrillions == true)
                    place_tenTrillions.c = Global.Score.ToString().Substring(tenTrillStart, 1);
                else
                {
                    place_tenTrillions.c = "";
                }
                if (isHunTrillions == true)
                    place_hunTrillions.c = Global.Score.ToString().Substring(hunTrillStart, 1);
                else
                {
                    place_hunTrillions.c = "";
                }


                // Caches the drawn score so the next frames skip the redraw until Global.Score
                // changes again.
                holdingNumber = Global.Score;
            }

        }
        /// <summary>
        /// One digit: only units is shown, reading index 0. For a score of 7, the slot shows "7".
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
        /// Two digits: tens reads index 0 and units index 1. For example, 42 shows "4" and "2".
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
        /// Three digits: hundreds 0, tens 1, units 2. For example, 305 shows 3, 0, 5 from left to
        /// right.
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
        /// Four digits: each index is 3 minus the place number, with units as place 0.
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
        /// Five digits: units reads index 4. For example, 12345 puts "1" in ten thousands and "5"
        /// in units.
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
        /// Six digits: hundred thousands reads index 0 and the indices rise by one toward units,
        /// which reads 5.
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
        /// Seven digits: millions reads index 0 and units reads 6. Places above millions are
        /// hidden.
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
        /// Eight digits: ten millions reads index 0 and units reads 7.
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
        /// Nine digits: hundred millions reads index 0 and units reads 8. Every slot from billions
        /// up is hidden.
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
        /// Ten digits: billions reads index 0 and units reads 9, following the same size - 1 -
        /// place rule.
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
        /// Eleven digits: ten billions reads index 0 and units reads 10.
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
        /// Twelve digits: hundred billions reads index 0 and units reads 11. Only the three
        /// trillion slots stay hidden.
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
        /// Thirteen digits: trillions reads index 0 and units reads 12.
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
        /// Fourteen digits: ten trillions reads index 0 and units reads 13. Only hundred trillions
        /// stays hidden.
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
        /// Fifteen digits: every slot is shown. Hundred trillions reads index 0 and units reads 14,
        /// the last character of the string.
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
