/*
 * Draws an integer, by default Global.PlayerHealth, as a row of up to fifteen single-character
 * Numbers entities, one for each decimal place. Added() creates the fifteen place entities once in
 * Global.GAME.Scene, with the lowest place rightmost, and keeps them in the place_ fields. Each
 * Update() compares the value with holdingNumber and does nothing more unless the value has
 * changed. On a change it measures the value's decimal string and calls the single size method,
 * Units() through HunTrillions(), that matches that length. That method sets which places are in
 * use and which string index each one reads, and Update() then writes one character or an empty
 * string into every place.
 */
namespace LOoSE_sLOTS.UI
{
    /// <summary>
    /// The entity's own position only follows the camera. The visible digits are the separate
    /// Numbers entities it adds to the scene in Added().
    /// </summary>
    class CoinsAreLife : Otter.Entity
    {
        #region Number Placements for coins display
        /// <summary>
        /// One digit entity for each decimal place, from units up to hundreds of trillions. They
        /// stay null until Added() runs, and Update() dereferences them whenever the value changes,
        /// so it relies on Added() having run first.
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
        /// Last value written to the digits; Update() skips all rewriting while Shown equals it.
        /// Because it starts at 0, a value that is 0 from the start leaves the digits with the text
        /// Added() gave them until the value first changes.
        /// </summary>
        public long holdingNumber = 0;
        /// <summary>
        /// Character count of Shown.ToString(), including the minus sign of a negative value. So -5
        /// counts as 2 and is laid out like a two-digit number, with "-" in the tens place and "5"
        /// in units.
        /// </summary>
        public int size = 0;
        #region Bools
        /// <summary>
        /// Set only by the size methods, true for each place the current value has a character for.
        /// Each size method turns its own place and all lower places on and all higher places off,
        /// so the true flags always form one run starting at isUnit.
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
        #endregion
        #region Starting of substring to check of what number it is
        /// <summary>
        /// String index that each place reads, set only by the size methods. For a value of length
        /// n, the place k steps above units reads index n - 1 - k. For 4096, n = 4, so thouStart =
        /// 0 reads "4" and unitsStart = 3 reads "6". A start index keeps its old number when its
        /// flag goes false, but Update() only reads it while the flag is true.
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
        #endregion
        /// <summary>
        /// This is used for the starting position on the upper right of the sceen where the coins display will be placed
        /// </summary>
        private int startingPositionX = 16;
        private int startingPositionY = 2;
        #endregion
        /// <summary>
        /// The value shown, and the colour and layer of its digits; SnipersUI shows its own count
        /// with these.
        /// </summary>
        protected virtual int Shown => Global.PlayerHealth;
        /// <summary>
        /// Read by Added() when the digits are built, so a subclass must set these, for example in
        /// its constructor, before the entity is added to a scene. Reassigning them afterwards does
        /// not recolour or re-layer digits that already exist.
        /// </summary>
        protected Otter.Color color = Otter.Color.Gold;
        protected int glyphLayer = 1;
        /// <summary>
        /// Stores the screen offset used both for the digit layout in Added() and for this entity's
        /// camera-relative position in Update(). The base entity is given no graphic, collider or
        /// name of its own.
        /// </summary>
        public CoinsAreLife(int spx, int spy) : base(0, 0, null, null, "")
        {
            startingPositionX = spx;
            startingPositionY = spy;
        }
        /// <summary>
        /// Creates the fifteen place entities 20 pixels apart on row startingPositionY, all with
        /// the same colour, the 3.5f argument and the same layer. Units and tens start as "0" and
        /// every higher place as a blank, which is what shows until Update() first finds the value
        /// different from holdingNumber.
        /// </summary>
        public override void Added()
        {
            base.Added();
            #region Adds the different place holders for numbers to the Scene
            // Units is the rightmost place: with startingPositionX = 16 it lands at x = 286, and
            // each higher place below steps 20 pixels further left.
            Global.GAME.Scene.Add(place_units = new Numbers(startingPositionX + 270, startingPositionY, "0", color, 3.5f, glyphLayer));
            Global.GAME.Scene.Add(place_tens = new Numbers(startingPositionX + 250, startingPositionY, "0", color, 3.5f, glyphLayer));
            Global.GAME.Scene.Add(place_hundreds = new Numbers(startingPositionX + 230, startingPositionY, " ", color, 3.5f, glyphLayer));
            Global.GAME.Scene.Add(place_thousands = new Numbers(startingPositionX + 210, startingPositionY, " ", color, 3.5f, glyphLayer));
            Global.GAME.Scene.Add(place_tenThousands = new Numbers(startingPositionX + 190, startingPositionY, " ", color, 3.5f, glyphLayer));
            Global.GAME.Scene.Add(place_hunThousands = new Numbers(startingPositionX + 170, startingPositionY, " ", color, 3.5f, glyphLayer));
            Global.GAME.Scene.Add(place_millions = new Numbers(startingPositionX + 150, startingPositionY, " ", color, 3.5f, glyphLayer));
            Global.GAME.Scene.Add(place_tenMillions = new Numbers(startingPositionX + 130, startingPositionY, " ", color, 3.5f, glyphLayer));
            Global.GAME.Scene.Add(place_hunMillions = new Numbers(startingPositionX + 110, startingPositionY, " ", color, 3.5f, glyphLayer));
            Global.GAME.Scene.Add(place_billions = new Numbers(startingPositionX + 90, startingPositionY, " ", color, 3.5f, glyphLayer));
            Global.GAME.Scene.Add(place_tenBillions = new Numbers(startingPositionX + 70, startingPositionY, " ", color, 3.5f, glyphLayer));
            Global.GAME.Scene.Add(place_hunBillions = new Numbers(startingPositionX + 50, startingPositionY, " ", color, 3.5f, glyphLayer));
            Global.GAME.Scene.Add(place_trillions = new Numbers(startingPositionX + 30, startingPositionY, " ", color, 3.5f, glyphLayer));
            Global.GAME.Scene.Add(place_tenTrillions = new Numbers(startingPositionX + 10, startingPositionY, " ", color, 3.5f, glyphLayer));
            // The highest place sits at the bare starting offset, closing the 15 × 20 layout that
            // began with units at +270.
            Global.GAME.Scene.Add(place_hunTrillions = new Numbers(startingPositionX, startingPositionY, " ", color, 3.5f, glyphLayer));
            #endregion
        }
        /// <summary>
        /// USES UI: True
        /// </summary>
        public override void Update()
        {
            base.Update();
            // Only this entity is moved to the camera-relative offset each frame. The digit
            // entities keep the positions Added() gave them.
            X = Scene.CameraX + startingPositionX;//displays on the top left corner, so change these later to change the display position
            Y = Scene.CameraY + startingPositionY;//displays on the top left corner, so change these later to change the display position
            // Rewriting happens only on a change, so a steady value costs one comparison per
            // frame. The int Shown is widened to long here to compare it with holdingNumber.
            if (holdingNumber != Shown)//if the player coins doesn't equal the holding number
            {
                // For example, Shown = 305 gives the string "305" and size 3, so only Hundreds()
                // runs below.
                size = Shown.ToString().Length;//sets the size to display the proper numbers
                #region Checks for the number of the player coins is
                // At most one of these calls runs, and each call rewrites all fifteen flags. So a
                // shrinking value is cleared correctly: going from 1000 to 999 calls Hundreds(),
                // which turns isThousands off and blanks the thousands place.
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
                #endregion
                #region Checks what number is displayed and displays the proper string to the UI
                // Each place takes one character at its start index when its flag is set, and an
                // empty string otherwise, so unused high places show nothing rather than leading
                // zeros. For 305, hundreds reads index 0 "3", tens index 1 "0" and units index 2
                // "5", and the twelve higher places get "".
                if (isUnit) place_units.c = Shown.ToString().Substring(unitsStart, 1); else place_units.c = "";
                if (isTens) place_tens.c = Shown.ToString().Substring(tensStart, 1); else place_tens.c = "";
                if (isHundreds) place_hundreds.c = Shown.ToString().Substring(hunStart, 1); else place_hundreds.c = "";
                if (isThousands) place_thousands.c = Shown.ToString().Substring(thouStart, 1); else place_thousands.c = "";
                if (isTenThousands) place_tenThousands.c = Shown.ToString().Substring(tenThouStart, 1); else place_tenThousands.c = "";
                if (isHunThousands) place_hunThousands.c = Shown.ToString().Substring(hunThouStart, 1); else place_hunThousands.c = "";
                if (isMillions) place_millions.c = Shown.ToString().Substring(millStart, 1); else place_millions.c = "";
                if (isTenMillions) place_tenMillions.c = Shown.ToString().Substring(tenMillStart, 1); else place_tenMillions.c = "";
                if (isHunMillions) place_hunMillions.c = Shown.ToString().Substring(hunMillStart, 1); else place_hunMillions.c = "";
                if (isBillions) place_billions.c = Shown.ToString().Substring(billStart, 1); else place_billions.c = "";
                if (isTenBillions) place_tenBillions.c = Shown.ToString().Substring(tenBillStart, 1); else place_tenBillions.c = "";
                if (isHunBillions) place_hunBillions.c = Shown.ToString().Substring(hunBillStart, 1); else place_hunBillions.c = "";
                if (isTrillions) place_trillions.c = Shown.ToString().Substring(trillStart, 1); else place_trillions.c = "";
                if (isTenTrillions) place_tenTrillions.c = Shown.ToString().Substring(tenTrillStart, 1); else place_tenTrillions.c = "";
                if (isHunTrillions) place_hunTrillions.c = Shown.ToString().Substring(hunTrillStart, 1); else place_hunTrillions.c = "";
                #endregion

                // Recorded only after every place has been written, so later frames skip rewriting
                // until the value differs again.
                holdingNumber = Shown;//sets the holding number accordingly
            }
        }
        /// <summary>
        /// The number has been singled out as 1 position
        /// </summary>
        public void Units()
        {
            // Length 1 turns on only the units place, which reads index 0. Every higher place is
            // switched off, so characters left over from a longer earlier value are blanked.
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
        /// The number has been singled out as 2 positions
        /// </summary>
        public void Tens()
        {
            isUnit = true;
            // Length 2 moves units to index 1 because the tens character now comes first in the
            // string. For example, 42 gives tens "4" and units "2".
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
        /// The number has been singled out as 3 positions
        /// </summary>
        public void Hundreds()
        {
            isUnit = true;
            // Length 3 follows the rule every size method keeps, index = length - 1 - place, so
            // units reads 2, tens 1 and hundreds 0.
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
        /// The number has been singled out as 4 positions
        /// </summary>
        public void Thousands()
        {
            isUnit = true;
            // Length 4 uses four places and switches off the eleven above thousands. For 4096,
            // units reads index 3 and thousands index 0.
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
        /// The number has been singled out as 5 positions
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
            // The highest place that is on always reads index 0, the first character of the
            // string, here at length 5.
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
        /// The number has been singled out as 6 positions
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
            // Length 6: for 250000, hunThouStart 0 reads "2" and unitsStart 5 reads the final "0".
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
        /// The number has been singled out as 7 positions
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
            // Length 7 starts the millions group; the eight places above millions are cleared.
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
        /// The number has been singled out as 8 positions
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
            // Length 8: ten-millions reads the first character and millions the second.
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
        /// The number has been singled out as 9 positions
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
            // Length 9 fills every place through hundred-millions; only the six billion and
            // trillion places stay off.
            hunMillStart = 0;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// The number has been singled out as 10 positions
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
            // Length 10 is the most digits a non-negative int has. For 2147483647, billStart 0
            // reads "2" and unitsStart 9 reads "7".
            billStart = 0;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// The number has been singled out as 11 positions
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
            // Length 11 is reached by a ten-digit negative int such as -2147483648. Its leading
            // "-" lands in the ten-billions place, read at index 0.
            tenBillStart = 0;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// The number has been singled out as 12 positions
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
            // Length 12 turns every place through hundred-billions on and leaves the three
            // trillion places off.
            hunBillStart = 0;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// The number has been singled out as 13 positions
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
            // Length 13: trillions reads index 0, and only the two places above it are cleared.
            trillStart = 0;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// The number has been singled out as 14 positions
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
            // Length 14 leaves hunTrillions as the only place switched off.
            tenTrillStart = 0;
            isHunTrillions = false;
        }
        /// <summary>
        /// The number has been singled out as 15 positions
        /// </summary>
        public void HunTrillions()
        {
            // Length 15 uses every place, so this method switches nothing off. Units reads the
            // last index, 14.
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
            // The leftmost place, created at the bare starting offset, reads the first character
            // of the string.
            hunTrillStart = 0;
        }
    }
}
