using Otter;
using System;

namespace PenniesAreGold.objects
{
    /// <summary>
    /// A shot flying straight at the spot its target stood on when fired. Enemy bullets (BULLET)
    /// hurt the player and kill the player's troops; troop bullets (TROOPBULLET) kill enemy troops
    /// and damage enemy buildings.
    /// </summary>
    class Bullet : Entity
    {
        private Image _image;
        private bool isEnemy = false;
        private double angleInRadians = 0;
        private float speed = 1;
        private int life = 300;
        public const int damage = 10;

        public Bullet(float x, float y, float targetX, float targetY, bool enemy)
        {
            X = x;
            Y = y;
            isEnemy = enemy;
            SetHitbox(4, 4, isEnemy ? (int)Global.Type.BULLET : (int)Global.Type.TROOPBULLET);
            Collider.X = -2;
            Collider.Y = -2;
            // There is no bullet picture: a small square, red for the enemy's, orange for the troops'.
            _image = Image.CreateRectangle(4, 4, isEnemy ? Color.Red : Color.Orange);
            _image.CenterOrigin();
            Graphic = _image;
            speed = isEnemy ? Global.enemyBulletSpeed : Global.troopBulletSpeed;
            angleInRadians = Math.Atan2(targetY - y, targetX - x);
        }

        public override void Update()
        {
            base.Update();

            X += speed * (float)Math.Cos(angleInRadians);
            Y += speed * (float)Math.Sin(angleInRadians);

            if (life > 0)
                life--;
            if (life <= 0)
                RemoveSelf();

            if (isEnemy)
            {
                if (Collider.Collide(X, Y, (int)Global.Type.PLAYER) != null)
                {
                    Global.PlayerHealth -= damage;
                    RemoveSelf();
                    return;
                }
                Collider troop = Collider.Collide(X, Y, (int)Global.Type.TROOP);
                if (troop != null)
                {
                    ((Troop)troop.Entity).Die();
                    RemoveSelf();
                }
            }
            else
            {
                Collider enemy = Collider.Collide(X, Y, (int)Global.Type.ENEMYTROOP);
                if (enemy != null)
                {
                    ((Troop)enemy.Entity).Die();
                    RemoveSelf();
                    return;
                }
                Collider building = Collider.Collide(X, Y, (int)Global.Type.ENEMYTROOPBUILDING);
                if (building != null)
                {
                    ((EnemyTroopBuilding)building.Entity).Hit();
                    RemoveSelf();
                }
            }
        }
    }
}
