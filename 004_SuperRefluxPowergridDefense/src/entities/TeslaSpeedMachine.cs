/*
 * Runs a clickable dial that sets the cooldown shared by all Teslas. Each click inside its box,
 * with at least 5 battery, moves it one step from low to medium to high and back to low. It writes
 * 300, 200 or 100 to Global.teslaFiringSpeed and charges 5 battery. A Tesla reads that value when
 * it resets its cooldown after firing, so each change applies from that turret's next shot.
 */
using Otter;
using System;

namespace SuperRefluxPowergridDefense_.entities {
    class TeslaSpeedMachine : Entity {
        Spritemap<String> _spriteMap;
        Rectangle rect;
        public int TeslaSpeedMachineHealth = 100;

        public TeslaSpeedMachine(float x, float y)
            : base() {
            X = x;
            Y = y;

            SetHitbox(30, 30, (int)Global.Type.TESLASPEEDMACHINE);

            Collider.X = -13;
            Collider.Y = -9;
            // The click area matches the hitbox offsets at construction time and does not follow
            // later moves.
            rect = new Rectangle((int)X - 13, (int)Y - 9, 30, 30);

            _spriteMap = new Spritemap<String>("assets/gfx/entities/TeslaSpeedMachine.png", 46, 56);
            _spriteMap.Add("medium", new int[] { 0 }, 10f, 10f);
            _spriteMap.Add("high", new int[] { 1 }, 10f, 10f);
            _spriteMap.Add("low", new int[] { 2 }, 10f, 10f);
            // Starts at "low" without writing Global.teslaFiringSpeed, so Global's existing value
            // stays in force until the first click.
            _spriteMap.Play("low");
            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;
        }

        public override void Update() {
            base.Update();

            Vector2 mouse = new Vector2((int)Scene.MouseX, (int)Scene.MouseY);
            if (Util.InRect(mouse, rect)) {
                // With under 5 battery the click is ignored entirely, sound included.
                if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed && Global.Battery >= 5) {
                    SoundManager.PlayRequestedSound("_realClickyClick", 1f);

                    if (_spriteMap.CurrentAnim == "low") {
                        ChangeAnimTo("medium");
                        Global.teslaFiringSpeed = 200;
                        Global.Battery -= 5;
                    }
                    else if (_spriteMap.CurrentAnim == "medium") {
                        ChangeAnimTo("high");
                        Global.teslaFiringSpeed = 100;
                        Global.Battery -= 5;
                    }
                    else if (_spriteMap.CurrentAnim == "high") {
                        ChangeAnimTo("low");
                        Global.teslaFiringSpeed = 300;
                        Global.Battery -= 5;
                    }
                }
            }
        }

        public void ChangeAnimTo(string desiredAnimation) {
            if (_spriteMap.CurrentAnim != desiredAnimation) _spriteMap.Play(desiredAnimation);
        }

        public override void Render() {
            base.Render();
        }

        public void Destroy() {
            RemoveSelf();
            Scene.Add(new PlayerDeath(X, Y));
        }
    }
}
