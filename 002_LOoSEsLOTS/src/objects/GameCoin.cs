/*
 * Animates a spinning coin, such as those dropped by a dying civilian or boss: it arcs out,
 * bounces four times on its landing height, then disappears after a countdown. While isBouncing is
 * set, Update runs the bounce physics, stepping a flag chain from the first landing to the fourth
 * with smaller upward impulses and a bounce sound each time. Once the coin has landed, Update
 * counts life down and calls Destroy. Its horizontal wrap uses a fixed field 1440 wide.
 */
using System;

using LOoSE_sLOTS.entities;

using Otter;

namespace LOoSE_sLOTS.objects
{
    class GameCoin : Entity
    {
        private Spritemap<string> _spriteMap;
        /// <summary>
        /// Static, so every GameCoin shares one value: a coin still bouncing sets it false and a
        /// landing coin sets it true. A landed coin's life countdown therefore advances only in
        /// frames where this shared value is true when its Update runs.
        /// </summary>
        public static bool donebouncing = false;
        float _bounceY;
        double speed = Rand.Float(2, 6);
        float decayingnumber = 6;
        /// <summary>
        /// With isLeft false, X -= speed * cos(radianAngle). An angle of 0.5 with speed 4 moves the
        /// coin about 3.5 left per frame, while an angle of 2.6 moves it right.
        /// </summary>
        double radianAngle = Rand.Float(0.5f, 2.6f);
        bool firstbounce = true, secondbounce = false, thirdbounce = false, fourthbounce = false, activateremove = false;
        float triggerremove = 50;
        bool isBouncing = true;
        float _yo = 0;
        bool isLeft = false;
        /// <summary>
        /// Frames a landed coin stays before Destroy removes it.
        /// </summary>
        int life = 300;

        public GameCoin(float x, float y, float bounceY)
        {
            X = x;
            Y = y;
            _bounceY = bounceY;

            SetHitbox(8, 8, (int)Global.Type.COIN);
            Collider.X = -4;
            Collider.Y = -4;

            _spriteMap = new Spritemap<string>
                (
                "assets/gfx/entities/Coin.png", 10, 10);
            _spriteMap.Add("spin", new int[] { 0, 1, 2, 3 }, 2, 2);
            _spriteMap.Play("spin");
            _spriteMap.CenterOrigin();
            Layer = 1;

            Graphic = _spriteMap;
        }
        public override void Update()
        {

            base.Update();
    
            if(isBouncing)
            {
                // Leaving the 0 to 1440 range wraps the coin to 1435 or 1, and the frame that
                // wraps does no other movement.
                if(X < 0)
                {
                    X = 1435;
                }
                else if(X >= 1440)
                {
                    X = 1;
                }
                
                else
                {
                    donebouncing = false;
                    Collider other = Collider.Collide(X, Y, Global.COLLIDABLE);
                    if (other != null)
                        X += 0;

                    if (isLeft)
                        X += (float)speed * (float)Math.Cos(radianAngle);
                    else
                        X -= (float)speed * (float)Math.Cos(radianAngle);
            
                    // The sine of the launch angle scales the impulse. As decayingnumber drops by
                    // 0.1 per frame, the step turns from upward to downward, so Y eventually
                    // passes the landing height.
                    Y -= decayingnumber * (float)Math.Sin(radianAngle);
                    _spriteMap.Angle += 16; 
                    decayingnumber -= 0.1f;            
            
                    // The landings below _bounceY set the next impulse to 4, then 2, then 1.
                    // Civilian and Boss pass Y + 12, so the first landing is 12 below the spawn
                    // point.
                    if (Y > _bounceY + _yo && firstbounce)
                    {
                        firstbounce = false;
                        secondbounce = true;
                        decayingnumber = 4;
                        Utilities.SoundManager.PlayRequestedSound(RandomBounceSound(), 0.4f);
                    }
                    else if (Y > _bounceY + _yo && secondbounce)
                    {
                        decayingnumber = 2;
                        secondbounce = false;
                        thirdbounce = true;
                        Utilities.SoundManager.PlayRequestedSound(RandomBounceSound(), 0.4f);
                    }
                    else if (Y > _bounceY + _yo && thirdbounce)
                    {
                        decayingnumber = 1;
                        thirdbounce = false;
                        fourthbounce = true;
                        Utilities.SoundManager.PlayRequestedSound(RandomBounceSound(), 0.4f);
                    }
                    else if (Y > _bounceY + _yo && fourthbounce)
                    {
                        fourthbounce = false;
                        activateremove = true;
                        triggerremove = 30;
                        Utilities.SoundManager.PlayRequestedSound(RandomBounceSound(), 0.4f);
                    }

                    // Runs once, on the fourth landing; clearing isBouncing sends later frames to
                    // the life countdown.
                    if (activateremove)
                    {
                        isBouncing = false;
                        donebouncing = true;
                        _spriteMap.Angle = 0;
                        decayingnumber = 0;
                        triggerremove -= 0.5f;
                    
                        Collider other2 = Collider.Collide(X, Y, Global.COLLIDABLE);
                        if ((other2 != null) || (X < 0) || (X >= 1440) || (Y < 0) || (Y >= 960))
                        {
                            X += 0;
                        }
                    }
                }
            }
            else if(donebouncing)
            {
                // Life stops at 0, and Destroy is called on that same frame.
                if (life > 0)
                    life--;
                if (life <= 0)
                    Destroy();
            }
        }

        /// <summary>
        /// Cases 1 to 20 pick a numbered bounce sound; other values fall back to "_coinBounce".
        /// </summary>
        private string RandomBounceSound()
        {
            switch (Rand.Int(1, 21))
            {
                case 1:
                    return "_coinBounce";
                case 2:
                    return "_coinBounce2";
                case 3:
                    return "_coinBounce3";
                case 4:
                    return "_coinBounce4";
                case 5:
                    return "_coinBounce5";
                case 6:
                    return "_coinBounce6";
                case 7:
                    return "_coinBounce7";
                case 8:
                    return "_coinBounce8";
                case 9:
                    return "_coinBounce9";
                case 10:
                    return "_coinBounce10";
                case 11:
                    return "_coinBounce11";
                case 12:
                    return "_coinBounce12";
                case 13:
                    return "_coinBounce13";
                case 14:
                    return "_coinBounce14";
                case 15:
                    return "_coinBounce15";
                case 16:
                    return "_coinBounce16";
                case 17:
                    return "_coinBounce17";
                case 18:
                    return "_coinBounce18";
                case 19:
                    return "_coinBounce19";
                case 20:
                    return "_coinBounce20";
            }

            return "_coinBounce";
        }

        public override void Render()
        {
            base.Render();
        }

        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
