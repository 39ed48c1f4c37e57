using System;
using Otter;
using RalnoTro.scenes;
using RalnoTro.Utility;

namespace RalnoTro.entities
{
    /// <summary>
    /// The digger: walks and climbs with P1Left/Right/Up/Down, falls unless held up, flies with the
    /// jetpack on P1Jump and fires the shotgun on P1Fire. Dirt and rock stop it. The camera follows
    /// it, and at 0 health the lose screen takes over.
    /// </summary>
    class Player : Entity
    {
        private Spritemap<string> _spriteMap;

        private float walkSpeed = 3;
        private float climbSpeed = 3;
        private float jetPackSpeed = 5;
        private float gravity = 3;
        /// <summary>
        /// The fastest the player can move in a frame (climb plus jetpack); the camera scrolls at
        /// this step so it never falls behind.
        /// </summary>
        private float maxSpeed = 8;

        /// <summary>
        /// Direction the shotgun points: the last way walked, or up or down while those are held.
        /// </summary>
        private int aimX = 1;
        private int aimY = 0;

        private int jetPackSoundTimer = 0;
        private bool isDead;

        public Player(float x, float y) : base(0f, 0f)
        {
            X = x;
            Y = y;

            // 24 pixels fits down a tunnel one 32-pixel tile wide.
            SetHitbox(24, 24, Global.Type.PLAYER);

            _spriteMap = new Spritemap<string>("assets/gfx/Player/Player.png", 32, 32);
            _spriteMap.Add("idle", new int[] { 0 }, 5, 5);
            _spriteMap.Add("walk", new int[] { 0, 1, 2, 1 }, 5, 5);
            _spriteMap.Add("fly", new int[] { 3, 4 }, 5, 5);
            _spriteMap.Play("idle");
            Graphic = _spriteMap;
        }

        public override void Added()
        {
            base.Added();
            // A new level starts with the view on the new player, not where the last one ended.
            Global.cam.AdjustToPlayer(Global.MW, Global.MH, X, Y);
        }

        public override void Update()
        {
            base.Update();

            if (isDead)
                return;

            var controller = Global.PlayerSession.Controller;
            float moveX = 0;
            float moveY = 0;

            if (controller.Button("P1Left").Down)
            {
                moveX -= walkSpeed;
                aimX = -1;
                _spriteMap.FlippedX = true;
            }
            if (controller.Button("P1Right").Down)
            {
                moveX += walkSpeed;
                aimX = 1;
                _spriteMap.FlippedX = false;
            }

            aimY = 0;
            if (controller.Button("P1Up").Down)
            {
                moveY -= climbSpeed;
                aimY = -1;
            }
            if (controller.Button("P1Down").Down)
            {
                moveY += climbSpeed;
                aimY = 1;
            }

            // The jetpack lifts; without it or P1Up the player falls.
            if (controller.Button("P1Jump").Down)
            {
                moveY -= jetPackSpeed;
                if (jetPackSoundTimer <= 0)
                {
                    SoundManager.PlayRequestedSound("_jetPack");
                    jetPackSoundTimer = 10;
                }
                Shared.ChangeAnimTo("fly", _spriteMap);
            }
            else if (!controller.Button("P1Up").Down)
                moveY += gravity;

            if (jetPackSoundTimer > 0)
                jetPackSoundTimer--;

            if (!controller.Button("P1Jump").Down)
            {
                if (moveX != 0)
                    Shared.ChangeAnimTo("walk", _spriteMap);
                else
                    Shared.ChangeAnimTo("idle", _spriteMap);
            }

            MoveBy(moveX, 0);
            MoveBy(0, moveY);

            // The room is 720 wide; the top stays open so the player can fly out of it.
            if (X < 0) X = 0;
            if (X > Global.MW - 24) X = Global.MW - 24;

            if (controller.Button("P1Fire").Pressed)
                Shoot();

            Global.PlayerX = X;
            Global.PlayerY = Y;

            Global.cam.FollowPlayer(Global.MW, Global.MH, X, Y, maxSpeed);

            if (Global.PlayerHealth <= 0)
            {
                isDead = true;
                SoundManager.PlayRequestedSound("_humanHurt3");
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new LoseScreen());
            }
        }

        /// <summary>
        /// Moves one pixel at a time and stops at the first pixel that would overlap dirt or rock.
        /// </summary>
        public void MoveBy(float moveX, float moveY)
        {
            float distance = Math.Max(Math.Abs(moveX), Math.Abs(moveY));
            float stepX = distance > 0 ? moveX / distance : 0;
            float stepY = distance > 0 ? moveY / distance : 0;
            while (distance > 0)
            {
                float step = Math.Min(1, distance);
                var wall = Collider.Collide(X + stepX * step, Y + stepY * step, new[] { Global.Type.SOLID, Global.Type.BOTTOMROCK });
                if (wall != null)
                    break;
                X += stepX * step;
                Y += stepY * step;
                distance -= step;
            }
        }

        /// <summary>
        /// One shotgun blast in the aim direction, and the screen shakes.
        /// </summary>
        public void Shoot()
        {
            // Straight up or down while those are held, otherwise the way the player faces.
            int dirX = aimY != 0 ? 0 : aimX;
            Scene.Add(new Shot(X + 12, Y + 12, dirX, aimY));
            SoundManager.PlayRequestedSound("_doubleTap");
            Global.IsScreenShake = true;
        }
    }
}
