/*
 * Draws one character as a single frame from a glyph sheet and keeps it at a fixed spot on screen.
 * Other code sets the public string c. Each Update then looks c up in a fixed table of digit,
 * letter and symbol cases and plays the matching one-frame animation. The position given at
 * construction is kept as an offset that is added to the camera position every frame.
 */
using Otter;

namespace CyreNex.UI
{
    internal class Numbers : Entity
    {
        /// <summary>
        /// A spritemap over the sheet in 10 by 10 cells. Every animation in it is a single frame.
        /// </summary>
        private Spritemap<string> sprite;
        /// <summary>
        /// The character to show, read on every Update. A value that matches no case leaves the
        /// last played frame on screen.
        /// </summary>
        public string c = "";

        /// <summary>
        /// The constructor position, kept as an offset from the camera.
        /// </summary>
        private float _xO = 0;
        private float _yO = 0;

        public Numbers(float x, float y, string charToDisplay, Color color, float scale = 1, int layer = 1)
        {
            X = x;
            Y = y;
            c = charToDisplay;

            _xO = x;
            _yO = y;

            // A 16 by 16 hitbox tagged with the NUMBERS value of Global.Type cast to int.
            SetHitbox(16, 16, (int)Global.Type.NUMBERS);

            sprite = new Spritemap<string>("assets/gfx/ui/WhiteLettersAndNumbers.png", 10, 10);
            // The animations must be registered before Play can select one by name.
            addSprites();
            // Starts on frame 12, the same frame Update uses for "" and " ", so the glyph is blank
            // until the first Update maps c.
            sprite.Play("12", true);
            sprite.Color = new Color(color);
            sprite.Scale = scale;
            Graphic = sprite;

            Layer = layer;
        }

        public override void Update()
        {
            base.Update();
            // Adding the camera position each frame keeps the glyph fixed on screen while the view
            // scrolls.
            X = Scene.CameraX + _xO;
            Y = Scene.CameraY + _yO;

            // All cases are checked every frame and at most one matches. Digits map to frames 0 to
            // 9, "cc" to 10, "!" to 11, blanks to 12, and letters of either case from a to z map
            // to 13 to 38; for example "k" and "K" both give 23.
            if (c == "") { sprite.Play("12", true); }
            if (c == " ") { sprite.Play("12", true); }
            if (c == "0") { sprite.Play("0", true); }
            if (c == "1") { sprite.Play("1", true); }
            if (c == "2") { sprite.Play("2", true); }
            if (c == "3") { sprite.Play("3", true); }
            if (c == "4") { sprite.Play("4", true); }
            if (c == "5") { sprite.Play("5", true); }
            if (c == "6") { sprite.Play("6", true); }
            if (c == "7") { sprite.Play("7", true); }
            if (c == "8") { sprite.Play("8", true); }
            if (c == "9") { sprite.Play("9", true); }
            if (c == "cc") { sprite.Play("10", true); }
            if (c == "!") { sprite.Play("11", true); }
            if (c == "a" || c == "A") { sprite.Play("13", true); }
            if (c == "b" || c == "B") { sprite.Play("14", true); }
            if (c == "c" || c == "C") { sprite.Play("15", true); }
            if (c == "d" || c == "D") { sprite.Play("16", true); }
            if (c == "e" || c == "E") { sprite.Play("17", true); }
            if (c == "f" || c == "F") { sprite.Play("18", true); }
            if (c == "g" || c == "G") { sprite.Play("19", true); }
            if (c == "h" || c == "H") { sprite.Play("20", true); }
            if (c == "i" || c == "I") { sprite.Play("21", true); }
            if (c == "j" || c == "J") { sprite.Play("22", true); }
            if (c == "k" || c == "K") { sprite.Play("23", true); }
            if (c == "l" || c == "L") { sprite.Play("24", true); }
            if (c == "m" || c == "M") { sprite.Play("25", true); }
            if (c == "n" || c == "N") { sprite.Play("26", true); }
            if (c == "o" || c == "O") { sprite.Play("27", true); }
            if (c == "p" || c == "P") { sprite.Play("28", true); }
            if (c == "q" || c == "Q") { sprite.Play("29", true); }
            if (c == "r" || c == "R") { sprite.Play("30", true); }
            if (c == "s" || c == "S") { sprite.Play("31", true); }
            if (c == "t" || c == "T") { sprite.Play("32", true); }
            if (c == "u" || c == "U") { sprite.Play("33", true); }
            if (c == "v" || c == "V") { sprite.Play("34", true); }
            if (c == "w" || c == "W") { sprite.Play("35", true); }
            if (c == "x" || c == "X") { sprite.Play("36", true); }
            if (c == "y" || c == "Y") { sprite.Play("37", true); }
            if (c == "z" || c == "Z") { sprite.Play("38", true); }
        }

        /// <summary>
        /// Registers 39 animations whose names are the decimal form of their only frame, from "0"
        /// to "38".
        /// </summary>
        public void addSprites()
        {
            sprite.Add("0", new int[] { 0 });
            sprite.Add("1", new int[] { 1 });
            sprite.Add("2", new int[] { 2 });
            sprite.Add("3", new int[] { 3 });
            sprite.Add("4", new int[] { 4 });
            sprite.Add("5", new int[] { 5 });
            sprite.Add("6", new int[] { 6 });
            sprite.Add("7", new int[] { 7 });
            sprite.Add("8", new int[] { 8 });
            sprite.Add("9", new int[] { 9 });
            sprite.Add("10", new int[] { 10 });
            sprite.Add("11", new int[] { 11 });
            sprite.Add("12", new int[] { 12 });
            sprite.Add("13", new int[] { 13 });
            sprite.Add("14", new int[] { 14 });
            sprite.Add("15", new int[] { 15 });
            sprite.Add("16", new int[] { 16 });
            sprite.Add("17", new int[] { 17 });
            sprite.Add("18", new int[] { 18 });
            sprite.Add("19", new int[] { 19 });
            sprite.Add("20", new int[] { 20 });
            sprite.Add("21", new int[] { 21 });
            sprite.Add("22", new int[] { 22 });
            sprite.Add("23", new int[] { 23 });
            sprite.Add("24", new int[] { 24 });
            sprite.Add("25", new int[] { 25 });
            sprite.Add("26", new int[] { 26 });
            sprite.Add("27", new int[] { 27 });
            sprite.Add("28", new int[] { 28 });
            sprite.Add("29", new int[] { 29 });
            sprite.Add("30", new int[] { 30 });
            sprite.Add("31", new int[] { 31 });
            sprite.Add("32", new int[] { 32 });
            sprite.Add("33", new int[] { 33 });
            sprite.Add("34", new int[] { 34 });
            sprite.Add("35", new int[] { 35 });
            sprite.Add("36", new int[] { 36 });
            sprite.Add("37", new int[] { 37 });
            sprite.Add("38", new int[] { 38 });
        }

        /// <summary>
        /// Takes the glyph out of its scene through RemoveSelf.
        /// </summary>
        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
