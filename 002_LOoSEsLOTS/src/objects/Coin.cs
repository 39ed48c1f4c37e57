/*
 * Animates a spinning coin that flies out in a random arc and bounces four times on a floor line
 * before settling. The constructor records the landing height. Each Update moves the coin sideways
 * at a random speed and angle, while a shrinking vertical impulse carries it up and then down.
 * Each time it falls below the landing height, a flag chain starts a smaller bounce and plays a
 * random bounce sound. After the fourth landing it stops moving and stays in place.
 */
using System;

using LOoSE_sLOTS.entities;

using Otter;

namespace LOoSE_sLOTS.objects
{
    class Coin : Entity
    {
        private Spritemap<string> _spriteMap;
        /// <summary>
        /// Static, so every Coin shares one value: each bouncing coin sets it false and each
        /// landing coin sets it true.
        /// </summary>
        public static bool donebouncing = false;
        float _bounceY;
        /// <summary>
        /// Horizontal speed and launch angle are rolled for each coin. With isLeft false, X -=
        /// speed * cos, so angles below π/2 send the coin left and angles above π/2 send it right.
        /// </summary>
        double speed = Rand.Float(2, 6);
        /// <summary>
        /// Vertical impulse, lowered by 0.1 each frame. Starting at 6, the coin rises for about 60
        /// frames, covering 6 + 5.9 + … + 0.1 ≈ 183 units times the angle's sine, before the
        /// impulse turns negative and it falls.
        /// </summary>
        float decayingnumber = 6;
        double radianAngle = Rand.Float(0.5f, 2.6f);
        bool firstbounce = true, secondbounce = false, thirdbounce = false, fourthbounce = false, activateremove = false;
        float triggerremove = 50;
        bool isBouncing = true;
        float _yo = 0;
        bool isLeft = false;

        public Coin(float x, float y, float bounceY)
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
                // Off the left edge the coin jumps to X 715, and past Global.I_MW it jumps to X 1.
                // The frame that wraps does no other movement.
                if (X < 0)
                {
                    X = 715;
                }
                else if (X >= Global.I_MW)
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
            
                    Y -= decayingnumber * (float)Math.Sin(radianAngle);
                    _spriteMap.Angle += 16; 
                    decayingnumber -= 0.1f;            
            
                    // Only one stage advances per frame. The landings reset the impulse to 4, then
                    // 2, then 1, giving smaller bounces, and the fourth landing starts the settle
                    // step.
                    if (Y > _bounceY + _yo && firstbounce)
                    {
                        firstbounce = false;
                        secondbounce = true;
                        decayingnumber = 4;
                        Utilities.SoundManager.PlayRequestedSound(RandomBounceSound(), 0.5f);
                    }
                    else if (Y > _bounceY + _yo && secondbounce)
                    {
                        decayingnumber = 2;
                        secondbounce = false;
                        thirdbounce = true;
                        Utilities.SoundManager.PlayRequestedSound(RandomBounceSound(), 0.5f);
                    }
                    else if (Y > _bounceY + _yo && thirdbounce)
                    {
                        decayingnumber = 1;
                        thirdbounce = false;
                        fourthbounce = true;
                        Utilities.SoundManager.PlayRequestedSound(RandomBounceSound(), 0.5f);
                    }
                    else if (Y > _bounceY + _yo && fourthbounce)
                    {
                        fourthbounce = false;
                        activateremove = true;
                        triggerremove = 30;
                        Utilities.SoundManager.PlayRequestedSound(RandomBounceSound(), 0.5f);
                    }

                    // Runs once: clearing isBouncing stops all later position updates, and
                    // resetting the angle leaves the coin upright.
                    if (activateremove)
                    {
                        isBouncing = false;
                        donebouncing = true;
                        _spriteMap.Angle = 0;
                        decayingnumber = 0;
                        triggerremove -= 0.5f;
                    
                        Collider other2 = Collider.Collide(X, Y, Global.COLLIDABLE);
                        if ((other2 != null) || (X < 0) || (X >= Global.I_MW) || (Y < 0) || (Y >= Global.I_MH))
                        {
                            X += 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cases 1 to 20 pick a numbered bounce sound; any other value falls back to "_coinBounce".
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

        /// <summary>
        /// Removes the coin from its scene; Update never calls this.
        /// </summary>
        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
