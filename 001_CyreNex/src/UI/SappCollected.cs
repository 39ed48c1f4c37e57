/*
 * Shows the global sap count as a row of up to fifteen single-digit Numbers entities, each 8
 * pixels apart, with the hundred-trillions slot leftmost at the starting X and the units slot 112
 * pixels to its right. Added creates and adds all slots to the current scene, and Update then
 * re-derives the digits only when Global.SapCollected differs from the last value shown. The
 * decimal string length of that count picks one of the fifteen place-value methods, which set
 * which slots are lit and which character index each lit slot reads. Update then copies one
 * character into each lit slot and blanks the rest.
 */
using Otter;

namespace CyreNex.UI
{
    /// <summary>
    /// The entity draws nothing itself; its visible output lives in the fifteen slot entities it
    /// creates, which it reaches again through the place_ fields.
    /// </summary>
    class SappCollected : Entity
    {
        /// <summary>
        /// One field per decimal place, units first, so the field for place k (0 = units) holds the
        /// character k positions from the right of the count's decimal string; each is set only in
        /// Added, so they stay null until then.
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
        /// Last count written into the slots, compared with Global.SapCollected each frame so
        /// digits are rebuilt only on change; starting at 0 means a count of 0 never triggers a
        /// rebuild.
        /// </summary>
        public long holdingNumber = 0;
        /// <summary>
        /// Number of characters in the count's decimal string at the last change, for example 4 for
        /// 4321; it picks which place-value method runs.
        /// </summary>
        public int size = 0;

        /// <summary>
        /// A true flag means that place exists in the current count and its slot gets a character;
        /// a false flag makes Update write an empty string instead.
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
        /// Character index in the decimal string that each place reads; for a string of length n,
        /// place k uses index n-1-k, so the units index is always the last character. Indices of
        /// places whose flag is false keep old values but are not read.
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
        /// Defaults for the left edge of the row; the constructor always replaces them before Added
        /// uses them.
        /// </summary>
        private int startingPositionX = 16;
        private int startingPositionY = 2;

        /// <summary>
        /// Only stores the row origin; base(0, 0, null) gives the entity no graphic, and no slots
        /// exist until Added runs, so the place_ fields must not be read before then.
        /// </summary>
        public SappCollected(int spx, int spy) : base(0, 0, null)
        {
            startingPositionX = spx;
            startingPositionY = spy;
        }  

        /// <summary>
        /// Builds the slots right to left from the stored origin, each 8 pixels further left, so
        /// the hundred-trillions slot sits exactly at startingPositionX. The units and tens slots
        /// start with "0" and the others with a space, and those strings stay until the count first
        /// differs from holdingNumber.
        /// </summary>
        public override void Added()
        {
            base.Added();
            
            // The units slot sits 112 pixels right of the origin, fourteen steps of 8 pixels from
            // the leftmost slot.
            Global.GAME.Scene.Add(place_units = new Numbers(startingPositionX+112, startingPositionY, "0", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_tens = new Numbers(startingPositionX+104, startingPositionY, "0", Color.White, 1, -10));
            // From hundreds upward the slots start with a space, so only the two rightmost slots
            // show digits before the first change.
            Global.GAME.Scene.Add(place_hundreds = new Numbers(startingPositionX+96, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_thousands = new Numbers(startingPositionX+88, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_tenThousands = new Numbers(startingPositionX+80, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_hunThousands = new Numbers(startingPositionX+72, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_millions = new Numbers(startingPositionX+64, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_tenMillions = new Numbers(startingPositionX+56, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_hunMillions = new Numbers(startingPositionX+48, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_billions = new Numbers(startingPositionX+40, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_tenBillions = new Numbers(startingPositionX+32, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_hunBillions = new Numbers(startingPositionX+24, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_trillions = new Numbers(startingPositionX+16, startingPositionY, " ", Color.White, 1, -10));
            Global.GAME.Scene.Add(place_tenTrillions = new Numbers(startingPositionX+8, startingPositionY, " ", Color.White, 1, -10));
            // Hundred trillions is the fifteenth and leftmost slot, matching the widest string the
            // place-value methods handle.
            Global.GAME.Scene.Add(place_hunTrillions = new Numbers(startingPositionX, startingPositionY, " ", Color.White, 1, -10));


        }

        /// <summary>
        /// Runs each frame: moves this entity with the camera, then rebuilds the digit strings only
        /// when the count has changed since the last rebuild.
        /// </summary>
        public override void Update()
        {
            base.Update();
            

            // Keeps this entity's own position at a fixed offset from the camera; the slot
            // entities' positions are set only when they are created.
            X = Scene.CameraX+startingPositionX;
            Y = Scene.CameraY+startingPositionY;

            // Skipping unchanged frames avoids fifteen string conversions per frame; holdingNumber
            // is updated at the end of this block so the next frame skips until the count moves
            // again.
            if(holdingNumber != Global.SapCollected)
            {
                // The count is turned into its decimal string, whose length selects the layout;
                // for example 4321 gives size 4.
                size = Global.SapCollected.ToString().Length;

                // At most one of these branches matches, and each method rewrites all fifteen
                // flags, so the layout depends only on the current length. A length above 15
                // matches none of them and leaves the flags and indices from the previous change
                // in place.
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


                // Each lit slot takes one character from the count's string at its stored index.
                // Tracing 4321 with Thousands: units reads index 3 '1', tens index 2 '2', hundreds
                // index 1 '3', thousands index 0 '4'.
                if (isUnit)
                    place_units.c = Global.SapCollected.ToString().Substring(unitsStart, 1); 
                else
                    place_units.c = "";
                // Tens is lit for any count of two or more characters; otherwise it gets an empty
                // string, which also clears the initial "0".
                if (isTens)
                    place_tens.c = Global.SapCollected.ToString().Substring(tensStart, 1);
                else
                    place_tens.c = "";
                // Hundreds follows the same pattern with hunStart, lit only for strings of three
                // or more characters.
                if (isHundreds)
                    place_hundreds.c = Global.SapCollected.ToString().Substring(hunStart, 1);
                else
                    place_hundreds.c = "";
                // Thousands reads thouStart, which is always 0 when the count has exactly four
                // characters.
                if (isThousands)
                    place_thousands.c = Global.SapCollected.ToString().Substring(thouStart, 1);
                else
                    place_thousands.c = "";
                // Ten-thousands reads tenThouStart, lit from five characters upward.
                if(isTenThousands)
                    place_tenThousands.c = Global.SapCollected.ToString().Substring(tenThouStart, 1);
                else
                    place_tenThousands.c = "";
                // Hundred-thousands reads hunThouStart, lit from six characters upward.
                if (isHunThousands)
                    place_hunThousands.c = Global.SapCollected.ToString().Substring(hunThouStart, 1);
                else
                    place_hunThousands.c = "";
                // Millions reads millStart, lit from seven characters upward.
                if(isMillions)
                    place_millions.c = Global.SapCollected.ToString().Substring(millStart, 1);
                else
                    place_millions.c = "";
                // Ten-millions reads tenMillStart, lit from eight characters upward.
                if(isTenMillions)
                    place_tenMillions.c = Global.SapCollected.ToString().Substring(tenMillStart, 1);
                else
                    place_tenMillions.c = "";
                // Hundred-millions reads hunMillStart, lit from nine characters upward.
                if(isHunMillions)
                    place_hunMillions.c = Global.SapCollected.ToString().Substring(hunMillStart, 1);
                else
                    place_hunMillions.c = "";
                // Billions reads billStart, lit from ten characters upward.
                if (isBillions)
                    place_billions.c = Global.SapCollected.ToString().Substring(billStart, 1);
                else
                    place_billions.c = "";
                // Ten-billions reads tenBillStart, lit from eleven characters upward.
                if(isTenBillions)
                    place_tenBillions.c = Global.SapCollected.ToString().Substring(tenBillStart, 1);
                else
                    place_tenBillions.c = "";
                // Hundred-billions reads hunBillStart, lit from twelve characters upward.
                if (isHunBillions)
                    place_hunBillions.c = Global.SapCollected.ToString().Substring(hunBillStart, 1);
                else
                    place_hunBillions.c = "";
                // Trillions reads trillStart, lit from thirteen characters upward.
                if (isTrillions)
                    place_trillions.c = Global.SapCollected.ToString().Substring(trillStart, 1);
                else
                    place_trillions.c = "";
                    // Ten-trillions reads tenTrillStart, lit from fourteen characters upward; this
                    // if is its own statement despite the indentation.
                    if (isTenTrillions)
                    place_tenTrillions.c = Global.SapCollected.ToString().Substring(tenTrillStart, 1);
                else
                    place_tenTrillions.c = "";
                    // Hundred-trillions is lit only for a fifteen-character string, where its
                    // index is 0.
                    if (isHunTrillions)
                    place_hunTrillions.c = Global.SapCollected.ToString().Substring(hunTrillStart, 1);
                else
                    place_hunTrillions.c = "";

                 

                // Recording the count here, after every slot has been written, makes the
                // comparison above false until the count changes again.
                holdingNumber = Global.SapCollected;
            }

        }

        /// <summary>
        /// Layout for a one-character string: only the units slot is lit and it reads index 0;
        /// every other flag is cleared, so wider digits from a previous larger count disappear.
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
        /// Two-character layout: units reads index 1 and tens index 0, for example 57 puts '7' in
        /// units and '5' in tens.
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
        /// Three-character layout: indices run 2, 1, 0 from units to hundreds, and all higher
        /// places are cleared.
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
        /// Four-character layout: units 3, tens 2, hundreds 1, thousands 0, so each index equals 3
        /// minus the place number.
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
        /// Five-character layout: the first five places are lit with indices 4 down to 0, and the
        /// ten higher places are cleared.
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
        /// Six-character layout: indices 5 down to 0 from units to hundred-thousands.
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
        /// Seven-character layout: units reads index 6, and millions reads index 0, the leading
        /// digit.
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
        /// Eight-character layout: indices 7 down to 0, with ten-millions holding the leading
        /// digit.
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
        /// Nine-character layout: indices 8 down to 0 across the first nine places, and the six
        /// higher places are cleared.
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
        /// Ten-character layout: units reads index 9 and billions reads index 0; the five places
        /// above billions are cleared.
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
        /// Eleven-character layout: indices 10 down to 0, with ten-billions holding the leading
        /// digit.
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
        /// Twelve-character layout: indices 11 down to 0, with only the three trillion places
        /// cleared.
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
        /// Thirteen-character layout: indices 12 down to 0; ten-trillions and hundred-trillions are
        /// cleared.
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
        /// Fourteen-character layout: indices 13 down to 0, with only hundred-trillions cleared.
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
        /// Fifteen-character layout, the widest handled: every flag is set and indices run from 14
        /// at units to 0 at hundred-trillions, so no flag is cleared here.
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
