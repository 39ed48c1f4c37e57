/*
 * Shows a 58 by 20 power-cell gauge whose picture follows Global.currentDivisor. The constructor
 * sets a hitbox tagged POWERCELL and registers one single-frame animation per divisor value, each
 * named by that value as a string. Each Update compares the playing animation's name with the
 * current divisor's string and switches only when they differ, so the sprite follows the shared
 * global without any call from outside. Destroy only removes the entity from its scene.
 */
using Otter;
using System;

namespace SuperRefluxPowergridDefense_.entities {
    class PowerCell : Entity {
        /// <summary>
        /// Gauge frames keyed by the decimal text of a divisor value, so an int finds its animation
        /// through ToString alone.
        /// </summary>
        Spritemap<String> _spriteMap;

        public PowerCell(float x, float y)
            : base() {
            X = x;
            Y = y;

            SetHitbox(58, 20, (int)Global.Type.POWERCELL);
            // Frames are cut as 58 by 20 cells, the same size as the hitbox, and CenterOrigin is
            // not called, so picture and collider share the entity's top-left position.
            _spriteMap = new Spritemap<String>("assets/gfx/entities/PowerCell.png", 58, 20);
            // Key "0" uses frame 58, while each key n from "1" to "58" uses frame n - 1; for
            // example a divisor of 3 plays "3", which shows frame 2.
            _spriteMap.Add("0", new int[] { 58 }, 1f, 1f);
            _spriteMap.Add("1", new int[] { 0 }, 1f, 1f);
            _spriteMap.Add("2", new int[] { 1 }, 1f, 1f);
            _spriteMap.Add("3", new int[] { 2 }, 1f, 1f);
            _spriteMap.Add("4", new int[] { 3 }, 1f, 1f);
            _spriteMap.Add("5", new int[] { 4 }, 1f, 1f);
            _spriteMap.Add("6", new int[] { 5 }, 1f, 1f);
            _spriteMap.Add("7", new int[] { 6 }, 1f, 1f);
            _spriteMap.Add("8", new int[] { 7 }, 1f, 1f);
            _spriteMap.Add("9", new int[] { 8 }, 1f, 1f);
            _spriteMap.Add("10", new int[] { 9 }, 1f, 1f);
            _spriteMap.Add("11", new int[] { 10 }, 1f, 1f);
            _spriteMap.Add("12", new int[] { 11 }, 1f, 1f);
            _spriteMap.Add("13", new int[] { 12 }, 1f, 1f);
            _spriteMap.Add("14", new int[] { 13 }, 1f, 1f);
            _spriteMap.Add("15", new int[] { 14 }, 1f, 1f);
            _spriteMap.Add("16", new int[] { 15 }, 1f, 1f);
            _spriteMap.Add("17", new int[] { 16 }, 1f, 1f);
            _spriteMap.Add("18", new int[] { 17 }, 1f, 1f);
            _spriteMap.Add("19", new int[] { 18 }, 1f, 1f);
            _spriteMap.Add("20", new int[] { 19 }, 1f, 1f);
            _spriteMap.Add("21", new int[] { 20 }, 1f, 1f);
            _spriteMap.Add("22", new int[] { 21 }, 1f, 1f);
            _spriteMap.Add("23", new int[] { 22 }, 1f, 1f);
            _spriteMap.Add("24", new int[] { 23 }, 1f, 1f);
            _spriteMap.Add("25", new int[] { 24 }, 1f, 1f);
            _spriteMap.Add("26", new int[] { 25 }, 1f, 1f);
            _spriteMap.Add("27", new int[] { 26 }, 1f, 1f);
            _spriteMap.Add("28", new int[] { 27 }, 1f, 1f);
            _spriteMap.Add("29", new int[] { 28 }, 1f, 1f);
            _spriteMap.Add("30", new int[] { 29 }, 1f, 1f);
            _spriteMap.Add("31", new int[] { 30 }, 1f, 1f);
            _spriteMap.Add("32", new int[] { 31 }, 1f, 1f);
            _spriteMap.Add("33", new int[] { 32 }, 1f, 1f);
            _spriteMap.Add("34", new int[] { 33 }, 1f, 1f);
            _spriteMap.Add("35", new int[] { 34 }, 1f, 1f);
            _spriteMap.Add("36", new int[] { 35 }, 1f, 1f);
            _spriteMap.Add("37", new int[] { 36 }, 1f, 1f);
            _spriteMap.Add("38", new int[] { 37 }, 1f, 1f);
            _spriteMap.Add("39", new int[] { 38 }, 1f, 1f);
            _spriteMap.Add("40", new int[] { 39 }, 1f, 1f);
            _spriteMap.Add("41", new int[] { 40 }, 1f, 1f);
            _spriteMap.Add("42", new int[] { 41 }, 1f, 1f);
            _spriteMap.Add("43", new int[] { 42 }, 1f, 1f);
            _spriteMap.Add("44", new int[] { 43 }, 1f, 1f);
            _spriteMap.Add("45", new int[] { 44 }, 1f, 1f);
            _spriteMap.Add("46", new int[] { 45 }, 1f, 1f);
            _spriteMap.Add("47", new int[] { 46 }, 1f, 1f);
            _spriteMap.Add("48", new int[] { 47 }, 1f, 1f);
            _spriteMap.Add("49", new int[] { 48 }, 1f, 1f);
            _spriteMap.Add("50", new int[] { 49 }, 1f, 1f);
            _spriteMap.Add("51", new int[] { 50 }, 1f, 1f);
            _spriteMap.Add("52", new int[] { 51 }, 1f, 1f);
            _spriteMap.Add("53", new int[] { 52 }, 1f, 1f);
            _spriteMap.Add("54", new int[] { 53 }, 1f, 1f);
            _spriteMap.Add("55", new int[] { 54 }, 1f, 1f);
            _spriteMap.Add("56", new int[] { 55 }, 1f, 1f);
            _spriteMap.Add("57", new int[] { 56 }, 1f, 1f);
            _spriteMap.Add("58", new int[] { 57 }, 1f, 1f);

            // Stays on "0" until the first Update reads the divisor.
            _spriteMap.Play("0");
            Graphic = _spriteMap;
        }

        public override void Update() {
            base.Update();

            // Comparing names first keeps Play from being called every frame, which would restart
            // the animation each time; a divisor of 12 makes "12" play once and then stay.
            if (_spriteMap.CurrentAnim != Global.currentDivisor.ToString()) _spriteMap.Play(Global.currentDivisor.ToString());
        }

        public void Destroy() {
            RemoveSelf();
        }
    }
}
