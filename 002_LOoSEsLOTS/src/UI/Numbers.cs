/*
 * Draws one character of a bitmap font as a HUD glyph that stays at a fixed offset from the
 * camera. The constructor registers one single-frame animation per font cell through addSprites
 * and starts on cell 12. Every Update then re-anchors the entity to the camera, maps the public
 * string c to a cell, and counts down an optional lifetime, calling Destroy when it ends. Because
 * c is read each frame, callers can change the displayed character after construction.
 */
using Otter;

namespace LOoSE_sLOTS.UI
{
    /// <summary>
    /// Shows one glyph from the bitmap font at a fixed offset from the camera. It can remove itself
    /// after a set number of updates.
    /// </summary>
    class Numbers : Otter.Entity
    {
        /// <summary>
        /// Read on every Update, so assigning a new value changes the glyph on the next frame. A
        /// string with no matching test plays nothing and leaves the previous cell showing.
        /// </summary>
        public string c = "";
        /// <summary>
        /// Offset from the camera. Update adds it to CameraX and CameraY each frame, so the glyph
        /// keeps its screen place as the camera scrolls.
        /// </summary>
        float _xO = 0;
        float _yO = 0;
        Spritemap<string> sprite;
        /// <summary>
        /// Set only when the constructor gets a positive destructionTimer; without it the countdown
        /// never removes the entity.
        /// </summary>
        bool isDestructionTimerActive;
        int _destructionTimer = 0;

        public Numbers(
            float x, float y,
            string charToDisplay,
            Color color,
            float scale = 1f,
            int layer = 1,
            int destructionTimer = 0)
        : base()
        {
            // The constructor's x and y serve both as the first position and as the camera offset;
            // the position is recomputed against the camera on the first Update.
            X = x;
            Y = y;
            c = charToDisplay;
            _xO = x;
            _yO = y;
            // A 16 by 16 box with the NUMBERS tag, which no other code tests or casts by, while
            // each glyph cell is 10 by 10 before scaling.
            SetHitbox(16, 16, (int)Global.Type.NUMBERS);
            sprite = new Spritemap<string>("assets/gfx/ui/WhiteLettersAndNumbers.png", 10, 10);
            // Must run before the Play below, since the animation names exist only once addSprites
            // has registered them.
            addSprites();
            sprite.Play("12", true);
            sprite.Color = new Color(color);
            sprite.Scale = scale;
            Graphic = sprite;
            Layer = layer;
            // A destructionTimer of 0 or less leaves the timer off, so the glyph stays for good.
            if (destructionTimer > 0)
            {
                isDestructionTimerActive = true;
                _destructionTimer = destructionTimer;
            }
        }

        public override void Update()
        {
            base.Update();

            X = Scene.CameraX + _xO;
            Y = Scene.CameraY + _yO;
            // Play is forced with restart on every frame, but each animation has a single frame,
            // so restarting shows the same cell. Empty and space share cell 12, the one shown at
            // construction. Upper and lower case letters map to the same cell, so "a" gives 13 and
            // "Z" gives 38.
            if (c == "") sprite.Play("12", true);
            if (c == " ") sprite.Play("12", true);
            if (c == "0") sprite.Play("0", true);
            if (c == "1") sprite.Play("1", true);
            if (c == "2") sprite.Play("2", true);
            if (c == "3") sprite.Play("3", true);
            if (c == "4") sprite.Play("4", true);
            if (c == "5") sprite.Play("5", true);
            if (c == "6") sprite.Play("6", true);
            if (c == "7") sprite.Play("7", true);
            if (c == "8") sprite.Play("8", true);
            if (c == "9") sprite.Play("9", true);
            // The two-character key "cc" has its own cell, 10, which is why c is compared as a
            // whole string rather than as a single character.
            if (c == "cc") sprite.Play("10", true);
            if (c == "!") sprite.Play("11", true);
            if (c == "a") sprite.Play("13", true);
            if (c == "A") sprite.Play("13", true);
            if (c == "b") sprite.Play("14", true);
            if (c == "B") sprite.Play("14", true);
            if (c == "c") sprite.Play("15", true);
            if (c == "C") sprite.Play("15", true);
            if (c == "d") sprite.Play("16", true);
            if (c == "D") sprite.Play("16", true);
            if (c == "e") sprite.Play("17", true);
            if (c == "E") sprite.Play("17", true);
            if (c == "f") sprite.Play("18", true);
            if (c == "F") sprite.Play("18", true);
            if (c == "g") sprite.Play("19", true);
            if (c == "G") sprite.Play("19", true);
            if (c == "h") sprite.Play("20", true);
            if (c == "H") sprite.Play("20", true);
            if (c == "i") sprite.Play("21", true);
            if (c == "I") sprite.Play("21", true);
            if (c == "j") sprite.Play("22", true);
            if (c == "J") sprite.Play("22", true);
            if (c == "k") sprite.Play("23", true);
            if (c == "K") sprite.Play("23", true);
            if (c == "l") sprite.Play("24", true);
            if (c == "L") sprite.Play("24", true);
            if (c == "m") sprite.Play("25", true);
            if (c == "M") sprite.Play("25", true);
            if (c == "n") sprite.Play("26", true);
            if (c == "N") sprite.Play("26", true);
            if (c == "o") sprite.Play("27", true);
            if (c == "O") sprite.Play("27", true);
            if (c == "p") sprite.Play("28", true);
            if (c == "P") sprite.Play("28", true);
            if (c == "q") sprite.Play("29", true);
            if (c == "Q") sprite.Play("29", true);
            if (c == "r") sprite.Play("30", true);
            if (c == "R") sprite.Play("30", true);
            if (c == "s") sprite.Play("31", true);
            if (c == "S") sprite.Play("31", true);
            if (c == "t") sprite.Play("32", true);
            if (c == "T") sprite.Play("32", true);
            if (c == "u") sprite.Play("33", true);
            if (c == "U") sprite.Play("33", true);
            if (c == "v") sprite.Play("34", true);
            if (c == "V") sprite.Play("34", true);
            if (c == "w") sprite.Play("35", true);
            if (c == "W") sprite.Play("35", true);
            if (c == "x") sprite.Play("36", true);
            if (c == "X") sprite.Play("36", true);
            if (c == "y") sprite.Play("37", true);
            if (c == "Y") sprite.Play("37", true);
            if (c == "z") sprite.Play("38", true);
            if (c == "Z") sprite.Play("38", true);
            if (c == "-") sprite.Play("39", true);
            if (c == "=") sprite.Play("40", true);
            if (c == ">") sprite.Play("41", true);
            if (c == ":") sprite.Play("42", true);
            if (c == ",") sprite.Play("43", true);
            if (c == "?") sprite.Play("44", true);
            if (c == ".") sprite.Play("45", true);
            if (c == "'") sprite.Play("46", true);

            // Decrement first, then test: with destructionTimer 3 the count goes 2, 1, 0, and the
            // glyph removes itself during its third update.
            if (_destructionTimer > 0) _destructionTimer--;
            if (isDestructionTimerActive && _destructionTimer <= 0) Destroy();
        }

        /// <summary>
        /// Registers animations named "0" to "46", each a single frame whose index equals its name,
        /// so cell n of the 10 by 10 grid is reached by the string n.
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
            sprite.Add("39", new int[] { 39 });
            sprite.Add("40", new int[] { 40 });
            sprite.Add("41", new int[] { 41 });
            sprite.Add("42", new int[] { 42 });
            sprite.Add("43", new int[] { 43 });
            sprite.Add("44", new int[] { 44 });
            sprite.Add("45", new int[] { 45 });
            sprite.Add("46", new int[] { 46 });
        }

        /// <summary>
        /// Removes the entity from its scene; the countdown in Update is what calls it here.
        /// </summary>
        public void Destroy()
        {
            RemoveSelf();
        }

        public override void Render()
        {
            base.Render();

        }
    }
}
