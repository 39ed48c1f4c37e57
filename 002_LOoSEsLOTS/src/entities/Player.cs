/*
 * Drives the player character: WASD movement through a BasicMovement component that stops against
 * Global.COLLIDABLE, a camera that follows the player inside a 1440 by 960 area, and walk, stand
 * and shoot animations chosen from keys pressed and released. Global.PlayerHealth doubles as
 * ammunition: each left click fires a FiredCoin, with an angle computed from the player and
 * cursor, at the cost of one point, and touching a GameCoin gives one back. When health reaches
 * zero the player freezes and sprays 1000 coins. After a 200-frame countdown, Destroy swaps the
 * current scene for a LoseScreen.
 */
using Otter;
using System;

using LOoSE_sLOTS.Scenes;
using LOoSE_sLOTS.UI;
using LOoSE_sLOTS.Utilities;
using LOoSE_sLOTS.objects;


namespace LOoSE_sLOTS.entities
{
    class Player : Entity
    {
        public static bool canPlayerCollide = true;
        /// <summary>
        /// Static, so one flag serves every Player; any code that sets it makes the next Update
        /// reload the sprite sheet, and LoadCorrectSpritemap clears it again.
        /// </summary>
        public static bool isSpritemapChanged = true;
        private Spritemap<string> _spriteMap;
        private bool _hMove = true;
        private bool _vMove = true;


        BasicMovement movement;

        private static int StuckTimerMax = 3;

        private int _stuckTimer;
        private int speedScale;
        /// <summary>
        /// Last direction key pressed; after PressKeysForAnimation handles a press exactly one is
        /// true, and all stay false until the first press.
        /// </summary>
        bool IsL, IsR, IsU, IsD;

        private bool _isShooting;
        /// <summary>
        /// Written by GetDirection as well as returned, so it holds the last computed angle.
        /// </summary>
        double angleInRadians;

        public override void UpdateFirst()
        {
            base.UpdateFirst();
            // Horizontally the view centres on the player shifted right by xoffset, clamped to 0
            // at the left edge and to 1440 minus the screen width at the right. Example with
            // HalfWidth 320: X = 500 gives CameraX = 500 - 320 + 10 = 190, and X = 200 gives 0.
            if (X > Scene.HalfWidth - xoffset && X < 1440f - Scene.HalfWidth - xoffset)
                Scene.CameraX = X - Scene.HalfWidth + xoffset;
            else if (X <= Scene.HalfWidth - xoffset)
                Scene.CameraX = 0;
            else if (X >= 1440f - Scene.HalfWidth * 2)
                Scene.CameraX = 1440f - Scene.HalfWidth * 2;

            // Vertically the same clamp applies without an offset on a 960-high area: with
            // HalfHeight 240, Y = 600 gives CameraY = 360 and Y = 900 gives 960 - 480 = 480.
            if (Y > Scene.HalfHeight && Y < 960f - Scene.HalfHeight)
                Scene.CameraY = Y - Scene.HalfHeight;
            else if (Y <= Scene.HalfHeight)
                Scene.CameraY = 0;
            else if (Y >= 960f - Scene.HalfHeight * 2)
                Scene.CameraY = 960f - Scene.HalfHeight * 2;
        }

        private float _X, _Y;
        /// <summary>
        /// Shifts the camera 10 pixels right of centre, which puts the player 10 pixels left of
        /// screen centre.
        /// </summary>
        float xoffset;
        /// <summary>
        /// True once the death sequence has started; it stops the death setup from repeating and
        /// lets DeathTimer count down.
        /// </summary>
        bool CanDie;
        /// <summary>
        /// Updates left before Destroy while CanDie is true.
        /// </summary>
        int DeathTimer;

        public Player(float x, float y)
        {
            movement = new BasicMovement(400f, 400f, 400f);
            _stuckTimer = StuckTimerMax;
            speedScale = 100;
            xoffset = 10;
            CanDie = false;
            DeathTimer = 200;
            X = x;
            Y = y;

            // A 20x40 box offset by -10,-20 is centred on X and Y, the same point the centred
            // sprite is drawn around.
            SetHitbox(20, 40, (int)Global.Type.PLAYER);
            Collider.X = -10;
            Collider.Y = -20;

            // The WASD axis feeds BasicMovement, which moves the entity and tests the same hitbox
            // against Global.COLLIDABLE colliders.
            Axis axis = Axis.CreateWASD();
            movement.Axis = axis;
            movement.Collider = Collider;
            movement.AddCollision(Global.COLLIDABLE);
            AddComponents(axis, movement);

            LoadCorrectSpritemap();
            _spriteMap.CenterOrigin();
            movement.Speed = Global.PlayerSpeed;
        }

        public override void Update()
        {
            base.Update();
            Controller controller = Global.PlayerSession.Controller;

            // Publishes the position each frame for other code to read through Global.
            Global.PlayerX = X;
            Global.PlayerY = Y;

            // Each shot costs one point of Global.PlayerHealth, so with health at 0 clicks do
            // nothing.
            if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed)
            {
                if (Global.PlayerHealth > 0)
                {
                    SoundManager.PlayRequestedSound("_click", 1);
                    // GetDirection takes the player as its destination and the cursor as its
                    // source, so the angle is that of the vector from the cursor point to the
                    // player.
                    Scene.Add(new FiredCoin(X, Y,
                           GetDirection(
                                  (int)X,
                                  (int)Y,
                                  (int)Scene.MouseX,
                                  (int)Scene.MouseY
                           )
                       )
                    );
                    Global.PlayerHealth--;
                }
            }


            // Runs once when health first drops to zero: it plays the death animation, spawns 1000
            // GameCoins just below the player, and starts a 200-frame countdown.
            if (Global.PlayerHealth <= 0 && !CanDie)
            {
                Shared.ChangeAnimTo("death", _spriteMap);
                for (int x = 0; x < 1000; x++)
                {
                    Scene.Add(new GameCoin(X, Y + 30, Y + 40));
                }
                DeathTimer = 200;
                CanDie = true;
            }

            // The countdown is decremented in the same frame it starts, so Destroy runs on the
            // 200th Update, counting that one.
            if (CanDie)
            {
                if (DeathTimer > 0)
                    DeathTimer--;

                if (DeathTimer <= 0)
                {
                    Destroy();
                }
            }

            if (isSpritemapChanged)
                LoadCorrectSpritemap();

            movement.SpeedScale = speedScale;

            // Input and coin pickups only work while alive; at zero health movement stays frozen.
            if (Global.PlayerHealth > 0)
            {
                movement.Freeze = false;
                PressKeysForAnimation(controller, "walkLeft", "walkRight", "walkUp", "walkDown");

                // _hMove and _vMove record whether any key on each axis is held;
                // StopWalkingAnimations only switches to standing when both are false.
                if (controller.Button("A").Down) _hMove = true;
                else if (controller.Button("D").Down) _hMove = true;
                else _hMove = false;

                if (controller.Button("W").Down) _vMove = true;
                else if (controller.Button("S").Down) _vMove = true;
                else _vMove = false;

                StopWalkingAnimations();

                // Only one COIN collider is taken per frame. The cast requires every COIN-typed
                // collider to belong to a GameCoin, otherwise it throws an InvalidCastException.
                Collider collide = Collider.Collide(X, Y, (int)Global.Type.COIN);
                if (collide != null)
                {
                    GameCoin coin = (GameCoin)collide.Entity;
                    Global.PlayerHealth++;
                    coin.Destroy();
                }

            }
            else
                movement.Freeze = true;

        }

        public void LoadCorrectSpritemap()
        {
            // Cleared first so that the flag, once set, causes exactly one reload.
            isSpritemapChanged = false;

            // The old sheet is cleared before it is replaced; Graphic is pointed at the new one at
            // the end.
            if (_spriteMap != null)
                _spriteMap.Clear();

            _spriteMap = null;

            _spriteMap = new Spritemap<string>("assets/gfx/entities/" + "SlotMachineperson" + ".png", 50, 50);

            AddNewSprites();

            _spriteMap.Update();
            _spriteMap.CenterOrigin();
            // The new sheet always starts on standDown, unflipped, whatever animation was playing
            // before.
            _spriteMap.Play("standDown");
            _spriteMap.FlippedX = false;

            Graphic = _spriteMap;

        }

        /// <summary>
        /// Left and right share frames, as do up and down; the mirrored directions come from
        /// setting FlippedX wherever an animation is played.
        /// </summary>
        public void AddNewSprites()
        {

            // Both timing values are 6, so every animation except death uses the same timing.
            float standFPSLR = 6;
            float standFPSUD = 6;
            _spriteMap.Add("standRight", new int[] { 0 }, standFPSLR, standFPSLR);
            _spriteMap.Add("standLeft", new int[] { 0 }, standFPSLR, standFPSLR);
            _spriteMap.Add("standUp", new int[] { 0 }, standFPSLR, standFPSLR);
            _spriteMap.Add("standDown", new int[] { 0 }, standFPSLR, standFPSLR);

            _spriteMap.Add("walkRight", new int[] {
                    1, 2, 3, 4
                    }, standFPSLR, standFPSLR);
            _spriteMap.Add("walkLeft", new int[] {   
                    1, 2, 3, 4
                    }, standFPSLR, standFPSLR);

            _spriteMap.Add("walkUp", new int[] {
                    1, 2, 3, 4
                    }, standFPSUD, standFPSUD);
            _spriteMap.Add("walkDown", new int[] {
                    1, 2, 3, 4
                    }, standFPSUD, standFPSUD);


            _spriteMap.Add("shootRight", new int[] {
                    5
                    }, standFPSLR, standFPSLR);
            _spriteMap.Add("shootLeft", new int[] {
                    5
                    }, standFPSLR, standFPSLR);
            _spriteMap.Add("shootUp", new int[] {
                    7
                    }, standFPSLR, standFPSLR);
            _spriteMap.Add("shootDown", new int[] {
                    9
                    }, standFPSLR, standFPSLR);

            _spriteMap.Add("walkShootRight", new int[] {
                    5, 6
                    }, standFPSLR, standFPSLR);
            _spriteMap.Add("walkShootLeft", new int[] {
                    5, 6
                    }, standFPSLR, standFPSLR);
            _spriteMap.Add("walkShootUp", new int[] {
                    7, 8
                    }, standFPSLR, standFPSLR);
            _spriteMap.Add("walkShootDown", new int[] {
                    9, 10
                    }, standFPSLR, standFPSLR);


            // Death reuses frame 5, the first shooting frame.
            _spriteMap.Add("death", new int[] {
                    5
                    }, 16, 16);

        }

        /// <summary>
        /// Animation names come in as parameters, and Update passes the four walk animations. A new
        /// press is checked in the order A, D, W, S, so if two keys go down in the same frame the
        /// earlier one in that order wins, and the direction flags are set to match.
        /// </summary>
        public void PressKeysForAnimation(Controller cn, string l, string r, string u, string d)
        {
            // This replaces the unfreeze Update made just before the call, so _isShooting alone
            // decides Freeze while alive.
            if (_isShooting)
                movement.Freeze = true;
            else
                movement.Freeze = false;

            if (cn.Button("A").Pressed)
            {
                Shared.ChangeAnimTo(l, _spriteMap);
                // FlippedX true mirrors the frame; both left and up are drawn mirrored.
                _spriteMap.FlippedX = true;
                IsL = true;
                IsR = false;
                IsU = false;
                IsD = false;
            }
            else if (cn.Button("D").Pressed)
            {
                Shared.ChangeAnimTo(r, _spriteMap);
                _spriteMap.FlippedX = false;
                IsL = false;
                IsR = true;
                IsU = false;
                IsD = false;
            }
            else if (cn.Button("W").Pressed)
            {
                Shared.ChangeAnimTo(u, _spriteMap);
                _spriteMap.FlippedX = true;
                IsL = false;
                IsR = false;
                IsU = true;
                IsD = false;
            }
            else if (cn.Button("S").Pressed)
            {
                Shared.ChangeAnimTo(d, _spriteMap);
                _spriteMap.FlippedX = false;
                IsL = false;
                IsR = false;
                IsU = false;
                IsD = true;
            }

            // these are to combat sliding sideways when using
            // WASD
            if (cn.Button("A").Released)
            {
                // When A is released while other keys are held, the animation switches to a held
                // key, preferring W, then S, then D; for example, holding W and A and letting go
                // of A plays the up animation mirrored.
                if (cn.Button("W").Down)
                {
                    Shared.ChangeAnimTo(u, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("S").Down)
                {
                    Shared.ChangeAnimTo(d, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("D").Down)
                {
                    Shared.ChangeAnimTo(r, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
            }

            else if (cn.Button("D").Released)
            {

                // The release checks form one else-if chain in the order A, D, W, S, so only one
                // release is handled per frame.
                if (cn.Button("W").Down)
                {
                    Shared.ChangeAnimTo(u, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("S").Down)
                {
                    Shared.ChangeAnimTo(d, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("A").Down)
                {
                    Shared.ChangeAnimTo(l, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
            }


            else if (cn.Button("W").Released)
            {
                // Releasing W prefers the horizontal keys first: D, then A, then S.
                if (cn.Button("D").Down)
                {
                    Shared.ChangeAnimTo(r, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("A").Down)
                {
                    Shared.ChangeAnimTo(l, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("S").Down)
                {
                    Shared.ChangeAnimTo(d, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
            }
            else if (cn.Button("S").Released)
            {
                // Releasing S uses the same order as W, ending with W.
                if (cn.Button("D").Down)
                {
                    Shared.ChangeAnimTo(r, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("A").Down)
                {
                    Shared.ChangeAnimTo(l, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("W").Down)
                {
                    Shared.ChangeAnimTo(u, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
            }

        }


        /// <summary>
        /// Only when no WASD key is held is a walking animation replaced by its standing or
        /// shooting counterpart; any other current animation, such as death or a stand, is left as
        /// it is.
        /// </summary>
        public void StopWalkingAnimations()
        {
            if (!_hMove && !_vMove)
            {
                switch (_spriteMap.CurrentAnim)
                {
                    case "walkLeft":
                        _spriteMap.Play("standLeft");
                        _spriteMap.FlippedX = true;
                        break;
                    case "walkRight":
                        _spriteMap.Play("standRight");
                        _spriteMap.FlippedX = false;
                        break;
                    case "walkUp":
                        _spriteMap.Play("standUp");
                        _spriteMap.FlippedX = true;
                        break;
                    case "walkDown":
                        _spriteMap.Play("standDown");
                        _spriteMap.FlippedX = false;
                        break;
                    case "walkShootLeft":
                        _spriteMap.Play("shootLeft");
                        _spriteMap.FlippedX = true;
                        break;
                    case "walkShootRight":
                        _spriteMap.Play("shootRight");
                        _spriteMap.FlippedX = false;
                        break;
                    // Unlike walkUp and standUp, shootUp is drawn unflipped.
                    case "walkShootUp":
                        _spriteMap.Play("shootUp");
                        _spriteMap.FlippedX = false;
                        break;
                    case "walkShootDown":
                        _spriteMap.Play("shootDown");
                        _spriteMap.FlippedX = false;
                        break;

                }
            }
        }

        /// <summary>
        /// Returns the angle of the vector from source to destination in radians, normalised to the
        /// range from 0 up to but not including 2π. Example: dest (0,10) and source (0,20) give
        /// atan2(-10, 0) = -π/2, which is -90°, becomes 270°, and is returned as 3π/2.
        /// </summary>
        public double GetDirection(int destX, int destY, int sourceX, int sourceY)
        {
            Point playerCenter = new Point(sourceX, sourceY);
            Point monsterCenter = new Point(destX, destY);

            angleInRadians = Math.Atan2(
                monsterCenter.Y - playerCenter.Y,
                monsterCenter.X - playerCenter.X);

            float angleInDegrees =
                MathHelper.ToDegrees((float)angleInRadians);

            // Atan2 returns values from -π to π, so only negative results need the 360° shift.
            if (angleInDegrees < 0)
            {
                angleInDegrees += 360;
                angleInRadians = MathHelper.ToRadians(angleInDegrees);
            }
            return angleInRadians;
        }
        public override void Render()
        {
            base.Render();
        }

        /// <summary>
        /// Called when the death countdown ends. It removes the player, then replaces the current
        /// scene with a LoseScreen; CanDie is reset first.
        /// </summary>
        public void Destroy()
        {
            CanDie = false;
            RemoveSelf();
            Global.GAME.RemoveScene();
            Global.GAME.AddScene(new LoseScreen());
        }
    }
}
