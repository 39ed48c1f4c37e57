/*
 * Shows a battery meter as an entity with a collision box, whose picture follows the shared
 * Global.batteryDivisor value. The constructor defines one single-frame animation for each value
 * from 0 to 58, and each Update switches to the animation named after the current value.
 */
using Otter;

namespace SuperRefluxPowergridDefense_.entities {

    class BatteryCell : Entity {
        private Spritemap<string> _spriteMap;

        public BatteryCell(float x, float y) {
            X = x;
            Y = y;
            // The hitbox matches the 58 by 20 frame size and is tagged with the POWERCELL type.
            SetHitbox(58, 20, new int[] { (int)Global.Type.POWERCELL });

            // Each frame of PowerCell.png is 58 by 20 pixels, and animations are looked up by
            // their string names.
            _spriteMap = new Spritemap<string>("assets/gfx/entities/PowerCell.png", 58, 20);
            // Value "0" shows frame 58, the last frame that gets a name.
            _spriteMap.Add("0", new[] { 58 }, 1, 1);
            // From here, each value n shows frame n - 1, so "1" shows frame 0 and "58" shows frame
            // 57.
            _spriteMap.Add("1", new[] { 0 }, 1, 1);
            _spriteMap.Add("2", new[] { 1 }, 1, 1);
            _spriteMap.Add("3", new[] { 2 }, 1, 1);
            _spriteMap.Add("4", new[] { 3 }, 1, 1);
            _spriteMap.Add("5", new[] { 4 }, 1, 1);
            _spriteMap.Add("6", new[] { 5 }, 1, 1);
            _spriteMap.Add("7", new[] { 6 }, 1, 1);
            _spriteMap.Add("8", new[] { 7 }, 1, 1);
            _spriteMap.Add("9", new[] { 8 }, 1, 1);
            _spriteMap.Add("10", new[] { 9 }, 1, 1);
            _spriteMap.Add("11", new[] { 10 }, 1, 1);
            _spriteMap.Add("12", new[] { 11 }, 1, 1);
            _spriteMap.Add("13", new[] { 12 }, 1, 1);
            _spriteMap.Add("14", new[] { 13 }, 1, 1);
            _spriteMap.Add("15", new[] { 14 }, 1, 1);
            _spriteMap.Add("16", new[] { 15 }, 1, 1);
            _spriteMap.Add("17", new[] { 16 }, 1, 1);
            _spriteMap.Add("18", new[] { 17 }, 1, 1);
            _spriteMap.Add("19", new[] { 18 }, 1, 1);
            _spriteMap.Add("20", new[] { 19 }, 1, 1);
            _spriteMap.Add("21", new[] { 20 }, 1, 1);
            _spriteMap.Add("22", new[] { 21 }, 1, 1);
            _spriteMap.Add("23", new[] { 22 }, 1, 1);
            _spriteMap.Add("24", new[] { 23 }, 1, 1);
            _spriteMap.Add("25", new[] { 24 }, 1, 1);
            _spriteMap.Add("26", new[] { 25 }, 1, 1);
            _spriteMap.Add("27", new[] { 26 }, 1, 1);
            _spriteMap.Add("28", new[] { 27 }, 1, 1);
            _spriteMap.Add("29", new[] { 28 }, 1, 1);
            _spriteMap.Add("30", new[] { 29 }, 1, 1);
            _spriteMap.Add("31", new[] { 30 }, 1, 1);
            _spriteMap.Add("32", new[] { 31 }, 1, 1);
            _spriteMap.Add("33", new[] { 32 }, 1, 1);
            _spriteMap.Add("34", new[] { 33 }, 1, 1);
            _spriteMap.Add("35", new[] { 34 }, 1, 1);
            _spriteMap.Add("36", new[] { 35 }, 1, 1);
            _spriteMap.Add("37", new[] { 36 }, 1, 1);
            _spriteMap.Add("38", new[] { 37 }, 1, 1);
            _spriteMap.Add("39", new[] { 38 }, 1, 1);
            _spriteMap.Add("40", new[] { 39 }, 1, 1);
            _spriteMap.Add("41", new[] { 40 }, 1, 1);
            _spriteMap.Add("42", new[] { 41 }, 1, 1);
            _spriteMap.Add("43", new[] { 42 }, 1, 1);
            _spriteMap.Add("44", new[] { 43 }, 1, 1);
            _spriteMap.Add("45", new[] { 44 }, 1, 1);
            _spriteMap.Add("46", new[] { 45 }, 1, 1);
            _spriteMap.Add("47", new[] { 46 }, 1, 1);
            _spriteMap.Add("48", new[] { 47 }, 1, 1);
            _spriteMap.Add("49", new[] { 48 }, 1, 1);
            _spriteMap.Add("50", new[] { 49 }, 1, 1);
            _spriteMap.Add("51", new[] { 50 }, 1, 1);
            _spriteMap.Add("52", new[] { 51 }, 1, 1);
            _spriteMap.Add("53", new[] { 52 }, 1, 1);
            _spriteMap.Add("54", new[] { 53 }, 1, 1);
            _spriteMap.Add("55", new[] { 54 }, 1, 1);
            _spriteMap.Add("56", new[] { 55 }, 1, 1);
            _spriteMap.Add("57", new[] { 56 }, 1, 1);
            _spriteMap.Add("58", new[] { 57 }, 1, 1);

            // Starts at the value-0 picture until the first Update reads Global.batteryDivisor.
            _spriteMap.Play("0", true);
            Graphic = _spriteMap;
        }

        public override void Update() {
            base.Update();
            // Compares names as strings and calls Play only when the value has changed, so an
            // unchanged value does not restart the animation each frame. For example, when
            // batteryDivisor goes from 3 to 4, "4" is played and frame 3 is shown.
            if (_spriteMap.CurrentAnim != Global.batteryDivisor.ToString())
                _spriteMap.Play(Global.batteryDivisor.ToString(), true);
        }

        /// <summary>
        /// Removes this entity from its scene.
        /// </summary>
        public void Destroy() {
            RemoveSelf();
        }

    }
}
