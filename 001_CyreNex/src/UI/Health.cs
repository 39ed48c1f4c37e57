/*
 * Shows the player's health as a right-aligned row of up to fifteen single-character Numbers
 * entities, one per decimal place. Added creates the row and puts each entity into
 * Global.GAME.Scene. Update keeps this entity at a fixed camera offset. Whenever
 * Global.PlayerHealth differs from the cached value, Update measures the length of its decimal
 * string and calls the matching place method, which sets which places are visible and which string
 * index each one reads. Update then writes each visible place's character and blanks the rest. The
 * place method has to run before that write block, because the Substring calls read the flags and
 * indices it has just set.
 */
using Otter;

namespace CyreNex.UI
{
    class Health : Entity
    {
        /// <summary>
        /// Value last drawn. Update compares Global.PlayerHealth against it and skips the refresh
        /// while they match. It starts at 0, so if health is 0 from the start nothing is rewritten
        /// and the two rightmost places keep the "0" characters given in Added.
        /// </summary>
        public long holdingNumber = 0;

        /// <summary>
        /// One Numbers entity per decimal place, from units up to hundreds of trillions. Added
        /// creates all fifteen, and Update writes one character or an empty string into each one's
        /// c field.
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
        /// Character count of Global.PlayerHealth's decimal string at the last change; it selects
        /// which place method runs. A minus sign, if present, counts as a character.
        /// </summary>
        public int size = 0;

        /// <summary>
        /// Per-place visibility flags set by the place methods; a false flag makes Update write an
        /// empty string to that place.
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
        /// Index into the decimal string that each visible place reads, set together with its flag.
        /// For a string of length n, the place k steps left of units reads index n - 1 - k, which
        /// right-aligns the digits.
        /// </summary>
        int unitsStart = 0;
        int tensStart = 0;
        int hunStart = 0;
        int thouStart = 0;
        int tenThouStart = 0;
        int hunThouStart = 0;
        int millStart = 0;
        int tenMillStart = 0;
        int hunMillStart = 0;
        int billStart = 0;
        int tenBillStart = 0;
        int hunBillStart = 0;
        int trillStart = 0;
        int tenTrillStart = 0;
        int hunTrillStart = 0;

        /// <summary>
        /// Pixel offsets; the constructor replaces these defaults before Added runs.
        /// </summary>
        int startingPositionX = 16;
        int startingPositionY = 2;

        /// <summary>
        /// Only stores the offsets; the digit entities are not created until this entity is added
        /// to a scene.
        /// </summary>
        public Health(int spx, int spy)
        {
            this.startingPositionX = spx;
            this.startingPositionY = spy;
        }

        /// <summary>
        /// Builds the row right to left in 8-pixel steps: units at x + 112 and hundreds of
        /// trillions at x + 0, all on the same y. Nothing in this class changes their positions
        /// afterwards.
        /// </summary>
        public override void Added()
        {
            base.Added();
            // The units and tens places start as "0" and every higher place as a blank, so before
            // the first change the row reads as two zeros.
            place_units = new Numbers(startingPositionX + 112, startingPositionY, "0", Color.White, 1, -10 );
            Global.GAME.Scene.Add(place_units);
            place_tens = new Numbers(startingPositionX + 104, startingPositionY, "0", Color.White, 1, -10);
            Global.GAME.Scene.Add(place_tens);
            place_hundreds = new Numbers(startingPositionX + 96, startingPositionY, " ", Color.White, 1, -10);
            Global.GAME.Scene.Add(place_hundreds);
            place_thousands = new Numbers(startingPositionX + 88, startingPositionY, " ", Color.White, 1, -10);
            Global.GAME.Scene.Add(place_thousands);
            place_tenThousands = new Numbers(startingPositionX + 80, startingPositionY, " ", Color.White, 1, -10);
            Global.GAME.Scene.Add(place_tenThousands);
            place_hunThousands = new Numbers(startingPositionX + 72, startingPositionY, " ", Color.White, 1, -10);
            Global.GAME.Scene.Add(place_hunThousands);
            place_millions = new Numbers(startingPositionX + 64, startingPositionY, " ", Color.White, 1, -10);
            Global.GAME.Scene.Add(place_millions);
            place_tenMillions = new Numbers(startingPositionX + 56, startingPositionY, " ", Color.White, 1, -10);
            Global.GAME.Scene.Add(place_tenMillions);
            place_hunMillions = new Numbers(startingPositionX + 48, startingPositionY, " ", Color.White, 1, -10);
            Global.GAME.Scene.Add(place_hunMillions);
            place_billions = new Numbers(startingPositionX + 40, startingPositionY, " ", Color.White, 1, -10);
            Global.GAME.Scene.Add(place_billions);
            place_tenBillions = new Numbers(startingPositionX + 32, startingPositionY, " ", Color.White, 1, -10);
            Global.GAME.Scene.Add(place_tenBillions);
            place_hunBillions = new Numbers(startingPositionX + 24, startingPositionY, " ", Color.White, 1, -10);
            Global.GAME.Scene.Add(place_hunBillions);
            place_trillions = new Numbers(startingPositionX + 16, startingPositionY, " ", Color.White, 1, -10);
            Global.GAME.Scene.Add(place_trillions);
            place_tenTrillions = new Numbers(startingPositionX + 8, startingPositionY, " ", Color.White, 1, -10);
            Global.GAME.Scene.Add(place_tenTrillions);
            // Leftmost place, at the starting offset itself.
            place_hunTrillions = new Numbers(startingPositionX, startingPositionY, " ", Color.White, 1, -10);
            Global.GAME.Scene.Add(place_hunTrillions);
        }

        /// <summary>
        /// Each frame pins this entity to the camera, and rewrites the digit row only when the
        /// health value has changed.
        /// </summary>
        public override void Update()
        {
            base.Update();

            // Offsets are added to the camera position, so this entity keeps the same screen spot
            // as the camera scrolls.
            X = Scene.CameraX + startingPositionX;
            Y = Scene.CameraY + startingPositionY;

            // Change check against the cached value; on frames where health is unchanged,
            // everything below is skipped.
            if (holdingNumber != Global.PlayerHealth)
            {
                // Only lengths 1 to 15 have a matching place method, and for such a length exactly
                // one of these calls runs.
                size = Global.PlayerHealth.ToString().Length;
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

                // Each visible place takes the single character at its index. For example, health
                // 1234 gives "1234" and size 4, so Thousands() sets thouStart 0, hunStart 1,
                // tensStart 2 and unitsStart 3. The row then reads 1 2 3 4, with the eleven higher
                // places blanked.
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

                if (isTenMillions) place_tenMillions.c = Global.PlayerHealth.ToString().Substring(tenMillStart, 1);
                else place_tenMillions.c = "";

                if (isHunMillions) place_hunMillions.c = Global.PlayerHealth.ToString().Substring(hunMillStart, 1);
                else place_hunMillions.c = "";

                if (isBillions) place_billions.c = Global.PlayerHealth.ToString().Substring(billStart, 1);
                else place_billions.c = "";

                if (isTenBillions) place_tenBillions.c = Global.PlayerHealth.ToString().Substring(tenBillStart, 1);
                else place_tenBillions.c = "";

                if (isHunBillions) place_hunBillions.c = Global.PlayerHealth.ToString().Substring(hunBillStart, 1);
                else place_hunBillions.c = "";

                if (isTrillions) place_trillions.c = Global.PlayerHealth.ToString().Substring(trillStart, 1);
                else place_trillions.c = "";

                if (isTenTrillions) place_tenTrillions.c = Global.PlayerHealth.ToString().Substring(tenTrillStart, 1);
                else place_tenTrillions.c = "";

                // Leftmost place; it is blank unless the string has fifteen characters.
                if (isHunTrillions) place_hunTrillions.c = Global.PlayerHealth.ToString().Substring(hunTrillStart, 1);
                else place_hunTrillions.c = "";

                // Caching after the writes makes the following frames skip the refresh until
                // health changes again.
                holdingNumber = Global.PlayerHealth;
            }
        }

        /// <summary>
        /// One character: only units is shown, reading index 0, so 7 puts '7' at the rightmost
        /// spot.
        /// </summary>
        public void Units()
        {
            isUnit = true;
            unitsStart = 0;

            // Clearing every higher flag matters when the number gets shorter. Going from 10 to 9
            // with isTens still true and tensStart still 0 would show 9 in the tens place as well.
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
        /// Two characters: tens reads index 0 and units reads index 1, so 42 shows '4' then '2'.
        /// For -5 the tens place shows the minus sign.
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
        /// Three characters, read at indices 0 to 2 from hundreds down to units. For 507, hundreds
        /// shows '5', tens '0' and units '7', so an inner zero is drawn; only places beyond the
        /// string length are blanked.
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
        /// Four characters; each place reads index 3 minus its distance from units, and
        /// ten-thousands and above are cleared.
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
        /// Five characters; 40000 puts '4' in ten-thousands at index 0 and zeros at indices 1 to 4
        /// for the lower places.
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
        /// Six characters, so units moves to index 5, and each place reads one index less than the
        /// place to its right.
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
        /// Seven characters, at indices 6 down to 0 from units to millions; the eight higher places
        /// stay hidden.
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
        /// Eight characters; 12345678 puts '1' in ten-millions at index 0 and '8' in units at index
        /// 7.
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
        /// Nine characters; hundred-millions reads index 0 and units reads index 8, with billions
        /// and above cleared.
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
        /// Ten characters; billions takes index 0 and units index 9, and the five higher places
        /// stay hidden.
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
        /// Eleven characters; ten-billions reads index 0 and units index 10.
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
        /// Twelve characters; hundred-billions reads index 0 and units index 11, and only the three
        /// trillion places are cleared.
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
        /// Thirteen characters; trillions reads index 0 and units index 12, while the two leftmost
        /// places stay hidden.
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
        /// Fourteen characters; only the leftmost place stays hidden, with ten-trillions at index 0
        /// and units at index 13.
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
        /// Fifteen characters fill the whole row, so no flag is cleared: hundreds of trillions
        /// reads index 0 and units index 14. A longer string has no matching method and leaves the
        /// previous flags and indices in place.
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
