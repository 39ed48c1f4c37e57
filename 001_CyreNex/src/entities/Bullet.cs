/*
 * Cat projectile aimed at a target entity. Its heading is fixed once at creation, and it moves by
 * catBulletSpeed each frame for about 150 frames. Touching a PLAYER costs one PlayerHealth and
 * removes it. Touching a WAGON reverses it and retags it DEFLECTEDBULLET, which is the only bullet
 * type BlueCat dies from.
 */
using System;
using CyreNex.Utilities;
using Otter;
using static CyreNex.Global;

namespace CyreNex.entities
{
    class Bullet : Entity
    {
        Entity _destiny;

        Spritemap<string> _spriteMap;

        /// <summary>
        /// Heading from the target back to the bullet; it is subtracted from the position so the
        /// bullet flies toward the target.
        /// </summary>
        double angleInRadians = 1;

        int life = 150;
        public bool IsDeflected = false;
        public Bullet(float x, float y, Entity destiny) : base()
        {
            X = x;
            Y = y;
            _destiny = destiny;
            // Stays BULLET until the first wagon hit swaps the tag.
            SetHitbox(20,20,Global.Type.BULLET);
            _spriteMap = new Spritemap<string>("assets/gfx/entities/catBullet.png", 20, 20);
            _spriteMap.Add("main", new[] { 0,1,2}, 1, 1);
            _spriteMap.Play("main");

            Graphic = _spriteMap;
            
            // Aimed once here; the bullet does not follow a moving target.
            GetDirection();
        }

        public override void Update()
        {
            base.Update();

            X -= catBulletSpeed * (float) Math.Cos(angleInRadians);
            Y -= catBulletSpeed * (float) Math.Sin(angleInRadians);
            
            
            if (life <= 0)
                Destroy();
            
            
            if(life > 0)
                life--;
            
            HandleCollisions();
        }

        public void HandleCollisions()
        {
            // Destroy only calls RemoveSelf, so the wagon check below still runs in the same
            // frame.
            Collider p = Collider.Collide((int) X, (int) Y, new Enum[] {Global.Type.PLAYER});
            if (p != null)
            {
                PlayerHealth-=1;

                SoundManager.PlayRequestedSound("_girlOw");
                Destroy();
            }

            Collider w = Collider.Collide((int) X, (int) Y, new Enum[] {Global.Type.WAGON});
            if (w != null)
            {
                
                int whichSoundToPlay = Rand.Int(1, 4);

                if (whichSoundToPlay == 1)
                    SoundManager.PlayRequestedSound("_wagonHit", 0.5f);
                else if (whichSoundToPlay == 2)
                    SoundManager.PlayRequestedSound("_wagonHit2", 0.5f);
                else
                    SoundManager.PlayRequestedSound("_wagonHit3", 0.5f);

                // Turning by 180 degrees sends it back along the same line: 30° becomes -150°.
                float angle = MathHelper.ToDegrees((float)angleInRadians);
                angleInRadians = MathHelper.ToRadians(angle - 180);

                // The tag is swapped only once, however many wagon hits follow.
                if (!Collider.HasTag((int) Global.Type.DEFLECTEDBULLET))
                {
                    Collider.RemoveTag((int) Global.Type.BULLET);
                    Collider.AddTag((int) Global.Type.DEFLECTEDBULLET);
                }
            }
            
         
        }
        
        
        public void GetDirection()
        {
            // Needs a non-null destiny; this uses the same angle maths as BlueCat.GetDirection.
            Point destinationPointItem = new Point((int) _destiny.X, (int) _destiny.Y);
            Point currentPosition = new Point((int) X, (int) Y);
            angleInRadians = Math.Atan2((currentPosition.Y - destinationPointItem.Y),
                (currentPosition.X - destinationPointItem.X));
            float angle = MathHelper.ToDegrees((float) angleInRadians);
            if (angle < 0)
            {
                angle += 360;
                angleInRadians = MathHelper.ToRadians(angle);
            }
        }
        
        public void Destroy()
        {
            RemoveSelf();
        }
        
    }
}
