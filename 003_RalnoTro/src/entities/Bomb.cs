using Otter;
using RalnoTro.Utility;

namespace RalnoTro.entities
{
    /// <summary>
    /// A bomb that falls at the given speed, goes off when its fuse runs out, and removes itself
    /// when the explosion is over. While it explodes it carries the EXPLOSION tag.
    /// </summary>
    class Bomb : Entity
    {
        private Spritemap<string> _spriteMap;
        private Spritemap<string> _explosion;
        private readonly int _speed;
        private int fuseTimer = 40;
        private int explosionTimer = 12;
        private bool isExploding;

        public Bomb(int x, int y, int speed) : base(0, 0)
        {
            X = x;
            Y = y;
            _speed = speed;

            SetHitbox(16, 16, Global.Type.BOMB);

            _spriteMap = new Spritemap<string>("assets/gfx/objects/bomb.png", 16, 16);
            _spriteMap.Add("fall", new int[] { 0, 1 }, 5, 5);
            _spriteMap.Play("fall");

            _explosion = new Spritemap<string>("assets/gfx/objects/explosion.png", 32, 32);
            _explosion.Add("boom", new int[] { 0, 1, 2, 3 }, 3, 3);

            Graphic = _spriteMap;
        }

        public override void Update()
        {
            base.Update();

            if (!isExploding)
            {
                Y += _speed;
                if (fuseTimer > 0)
                    fuseTimer--;
                if (fuseTimer <= 0)
                    GoOff();
            }
            else
            {
                // The explosion lasts explosionTimer frames, then the bomb is gone.
                if (explosionTimer > 0)
                    explosionTimer--;
                if (explosionTimer <= 0)
                    RemoveSelf();
            }
        }

        public void GoOff()
        {
            isExploding = true;
            // Retagged so that whatever it overlaps now sees an explosion.
            SetHitbox(32, 32, Global.Type.EXPLOSION);
            Collider.X = -8;
            Collider.Y = -8;
            _explosion.Play("boom");
            Graphic = _explosion;
            SoundManager.PlayRequestedSound(RandomBombSound(), 0.5f);
        }

        private string RandomBombSound()
        {
            switch (Rand.Int(1, 4))
            {
                case 1: return "_bombShort";
                case 2: return "_bombMedium";
                case 3: return "_bombLong";
                default: return "_bombShort";
            }
        }
    }
}
