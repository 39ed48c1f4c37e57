/*
 * A single text glyph drawn from a sheet of square cells, with one one-frame animation per cell,
 * named by the cell's index. The constructor registers every animation before playing any of them.
 * Each Update moves the glyph to its stored offset from the camera and then picks the animation
 * that matches the string in c. The public constructor uses hitbox tag 16, the WhiteNumbers sheet
 * and 10-pixel cells. Assigning c is how other code changes what is shown.
 */
using Otter;

namespace RalnoTro.ui
{
    public class Health : Entity
    {
        private Spritemap<string> sprite;
        /// <summary>
        /// Text to display; Update maps it to a cell. Digits and letters use one character, and a
        /// few names such as "cc", "backslash" and "quote" stand for symbols.
        /// </summary>
        public string c = "";
        /// <summary>
        /// Offset kept from construction, so the glyph can be re-placed relative to the camera
        /// every frame.
        /// </summary>
        private float x_ = 0.0f;
        private float y_ = 0.0f;

        public Health(float x, float y, string charToDisplay, Color color, float scale = 1.0f, int layer = -10)
            : this(x, y, charToDisplay, color, scale, layer, 16, "assets/gfx/ui/WhiteNumbers.png", 10)
        {
        }

        /// <summary>
        /// The other glyph kinds are this glyph with their own hitbox tag and, for the small ones,
        /// their own sheet of square cells.
        /// </summary>
        protected Health(float x, float y, string charToDisplay, Color color, float scale, int layer, int tag, string sheet, int cellSize)
        {
            // Until the first Update, the glyph sits at the raw x, y with no camera offset.
            X = x;
            Y = y;
            c = charToDisplay;
            x_ = x;
            y_ = y;

            // The hitbox is 16 by 16 whatever the cell size of the sheet.
            SetHitbox(16, 16, tag);
            sprite = new Spritemap<string>(sheet, cellSize, cellSize);
            // Must come before Play below, because Play names an animation that addSprites
            // registers.
            addSprites();
            // Cell 12 is also what Update shows for "" and " ", so the glyph starts out showing
            // the same cell as those.
            sprite.Play("12", true);
            sprite.Color = new Color(color);
            sprite.Scale = scale;
            Graphic = sprite;
            Layer = layer;
        }

        public override void Update()
        {
            base.Update();
            // Example: x_ 20 with CameraX 300 gives X 320, keeping the glyph fixed on screen as
            // the camera moves.
            X = Scene.CameraX + x_;
            Y = Scene.CameraY + y_;

            // Each string matches at most one test. Digits map to their own cells, and letters map
            // case-insensitively from 13 for a to 38 for z. "cc" and "&" share cell 10,
            // "backslash" and "%" share 46, and "quote" and "`" share 50. A string with no match
            // leaves the current animation playing.
            if (c == "") sprite.Play("12", true); if (c == " ") sprite.Play("12", true); if (c == "0") sprite.Play("0", true); if (c == "1") sprite.Play("1", true); if (c == "2") sprite.Play("2", true); if (c == "3") sprite.Play("3", true); if (c == "4") sprite.Play("4", true); if (c == "5") sprite.Play("5", true); if (c == "6") sprite.Play("6", true); if (c == "7") sprite.Play("7", true); if (c == "8") sprite.Play("8", true); if (c == "9") sprite.Play("9", true); if (c == "cc") sprite.Play("10", true); if (c == "&") sprite.Play("10", true); if (c == "!") sprite.Play("11", true); if (c == "a") sprite.Play("13", true); if (c == "A") sprite.Play("13", true); if (c == "b") sprite.Play("14", true); if (c == "B") sprite.Play("14", true); if (c == "c") sprite.Play("15", true); if (c == "C") sprite.Play("15", true); if (c == "d") sprite.Play("16", true); if (c == "D") sprite.Play("16", true); if (c == "e") sprite.Play("17", true); if (c == "E") sprite.Play("17", true); if (c == "f") sprite.Play("18", true); if (c == "F") sprite.Play("18", true); if (c == "g") sprite.Play("19", true); if (c == "G") sprite.Play("19", true); if (c == "h") sprite.Play("20", true); if (c == "H") sprite.Play("20", true); if (c == "i") sprite.Play("21", true); if (c == "I") sprite.Play("21", true); if (c == "j") sprite.Play("22", true); if (c == "J") sprite.Play("22", true); if (c == "k") sprite.Play("23", true); if (c == "K") sprite.Play("23", true); if (c == "l") sprite.Play("24", true); if (c == "L") sprite.Play("24", true); if (c == "m") sprite.Play("25", true); if (c == "M") sprite.Play("25", true); if (c == "n") sprite.Play("26", true); if (c == "N") sprite.Play("26", true); if (c == "o") sprite.Play("27", true); if (c == "O") sprite.Play("27", true); if (c == "p") sprite.Play("28", true); if (c == "P") sprite.Play("28", true); if (c == "q") sprite.Play("29", true); if (c == "Q") sprite.Play("29", true); if (c == "r") sprite.Play("30", true); if (c == "R") sprite.Play("30", true); if (c == "s") sprite.Play("31", true); if (c == "S") sprite.Play("31", true); if (c == "t") sprite.Play("32", true); if (c == "T") sprite.Play("32", true); if (c == "u") sprite.Play("33", true); if (c == "U") sprite.Play("33", true); if (c == "v") sprite.Play("34", true); if (c == "V") sprite.Play("34", true); if (c == "w") sprite.Play("35", true); if (c == "W") sprite.Play("35", true); if (c == "x") sprite.Play("36", true); if (c == "X") sprite.Play("36", true); if (c == "y") sprite.Play("37", true); if (c == "Y") sprite.Play("37", true); if (c == "z") sprite.Play("38", true); if (c == "Z") sprite.Play("38", true); if (c == ".") sprite.Play("39", true); if (c == ",") sprite.Play("40", true); if (c == ":") sprite.Play("41", true); if (c == ";") sprite.Play("42", true); if (c == ">") sprite.Play("43", true); if (c == "<") sprite.Play("44", true); if (c == "/") sprite.Play("45", true); if (c == "backslash") sprite.Play("46", true); if (c == "%") sprite.Play("46", true); if (c == "-") sprite.Play("47", true); if (c == "=") sprite.Play("48", true); if (c == "'") sprite.Play("49", true); if (c == "quote") sprite.Play("50", true); if (c == "`") sprite.Play("50", true); if (c == "?") sprite.Play("51", true);
        }
        public void addSprites()
        {
            // Registers cells 0 to 51, each as a one-frame animation named by its index; the first
            // entry's array holds the default 0, which is cell 0.
            sprite.Add("0", new int[1]); sprite.Add("1", new int[1] { 1 }); sprite.Add("2", new int[1] { 2 }); sprite.Add("3", new int[1] { 3 }); sprite.Add("4", new int[1] { 4 }); sprite.Add("5", new int[1] { 5 }); sprite.Add("6", new int[1] { 6 }); sprite.Add("7", new int[1] { 7 }); sprite.Add("8", new int[1] { 8 }); sprite.Add("9", new int[1] { 9 }); sprite.Add("10", new int[1] { 10 }); sprite.Add("11", new int[1] { 11 }); sprite.Add("12", new int[1] { 12 }); sprite.Add("13", new int[1] { 13 }); sprite.Add("14", new int[1] { 14 }); sprite.Add("15", new int[1] { 15 }); sprite.Add("16", new int[1] { 16 }); sprite.Add("17", new int[1] { 17 }); sprite.Add("18", new int[1] { 18 }); sprite.Add("19", new int[1] { 19 }); sprite.Add("20", new int[1] { 20 }); sprite.Add("21", new int[1] { 21 }); sprite.Add("22", new int[1] { 22 }); sprite.Add("23", new int[1] { 23 }); sprite.Add("24", new int[1] { 24 }); sprite.Add("25", new int[1] { 25 }); sprite.Add("26", new int[1] { 26 }); sprite.Add("27", new int[1] { 27 }); sprite.Add("28", new int[1] { 28 }); sprite.Add("29", new int[1] { 29 }); sprite.Add("30", new int[1] { 30 }); sprite.Add("31", new int[1] { 31 }); sprite.Add("32", new int[1] { 32 }); sprite.Add("33", new int[1] { 33 }); sprite.Add("34", new int[1] { 34 }); sprite.Add("35", new int[1] { 35 }); sprite.Add("36", new int[1] { 36 }); sprite.Add("37", new int[1] { 37 }); sprite.Add("38", new int[1] { 38 }); sprite.Add("39", new int[1] { 39 }); sprite.Add("40", new int[1] { 40 }); sprite.Add("41", new int[1] { 41 }); sprite.Add("42", new int[1] { 42 }); sprite.Add("43", new int[1] { 43 }); sprite.Add("44", new int[1] { 44 }); sprite.Add("45", new int[1] { 45 }); sprite.Add("46", new int[1] { 46 }); sprite.Add("47", new int[1] { 47 }); sprite.Add("48", new int[1] { 48 }); sprite.Add("49", new int[1] { 49 }); sprite.Add("50", new int[1] { 50 }); sprite.Add("51", new int[1] { 51 });
        }
        /// <summary>
        /// Removes this glyph from its scene; the camera tracking in Update stops with it.
        /// </summary>
        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
