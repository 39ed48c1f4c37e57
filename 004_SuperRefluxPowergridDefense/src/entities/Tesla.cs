/*
 * Runs a clickable turret that, while on, spends shared battery to launch TeslaBeam shots. Clicks
 * inside its box toggle it; Global.Battery pays 1 each time the "on" animation starts and 100 per
 * shot, and a cooldown taken from Global.teslaFiringSpeed spaces the shots.
 */
using Otter;
using System;

namespace SuperRefluxPowergridDefense_.entities {
    class Tesla : Entity {
        Spritemap<String> _spriteMap;
        
        bool isOn = false;
        Rectangle rect;
        bool timeToFire = true;
        int firingTimer = Global.teslaFiringSpeed;
        public int TeslaHealth = 100;

        public Tesla(float x, float y)
            : base() {
            X = x;
            Y = y;

            SetHitbox(15, 50, (int)Global.Type.TESLA);

            Collider.X = -6;
            Collider.Y = -26;
            // The click area copies the hitbox offsets once here and is not updated afterward.
            rect = new Rectangle((int)X - 6, (int)Y - 26, 15, 50);
            
            _spriteMap = new Spritemap<String>("assets/gfx/entities/Tesla.png", 46, 56);
            _spriteMap.Add("off", new int[] { 0 }, 10f, 10f);
            _spriteMap.Add("on", new int[] { 1, 2 }, 10f, 10f);
            _spriteMap.Play("off");
            _spriteMap.CenterOrigin();

            Graphic = _spriteMap;
        }

        public override void Update() {
            base.Update();

            Vector2 mouse = new Vector2((int)Scene.MouseX, (int)Scene.MouseY);
            if (Util.InRect(mouse, rect)) {
                if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed) {
                    SoundManager.PlayRequestedSound("_realClickyClick", 1f);

                    if (isOn) isOn = false;
                    else isOn = true;
                }
            }

            // Example: with Battery at 150 and the cooldown done, one shot leaves 50; below 100
            // the turret stays lit but cannot fire.
            if (Global.Battery >= 1 && isOn) {
                if (_spriteMap.CurrentAnim != "on") {
                    Global.Battery--;
                    _spriteMap.Play("on");
                }

                if (Global.Battery >= 100 && timeToFire) {
                    Global.Battery -= 100;
                    timeToFire = false;
                    firingTimer = Global.teslaFiringSpeed;
                    Scene.Add(new TeslaBeam(X, Y - 28));
                }
            }
            else _spriteMap.Play("off");

            // The cooldown runs only while the turret is on, and the first shot needs no wait
            // because timeToFire starts true.
            if (firingTimer > 0 && isOn) firingTimer--;

            if (firingTimer <= 0 && isOn) timeToFire = true;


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
