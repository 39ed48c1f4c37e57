using Otter;
using System;
using System.Collections.Generic;
using PenniesAreGold.Utility;

namespace PenniesAreGold.objects
{
    /// <summary>
    /// A troop of either side. The player's troops march on the nearest enemy building and fight
    /// the enemy troops they meet on the way; enemy troops stand guard and attack the player or
    /// any of the player's troops that come within sight. One bullet kills a troop.
    /// </summary>
    class Troop : Entity
    {
        private Image _image;
        public bool isEnemy = false;
        public bool isDead = false;
        private int shotTimer = 0;
        public int shotTimerStart = 30; // in frames...60fps
        public float range = 100;
        public float sight = 300;

        public Troop(float x, float y, bool enemy)
        {
            X = x;
            Y = y;
            isEnemy = enemy;
            SetHitbox(10, 10, isEnemy ? (int)Global.Type.ENEMYTROOP : (int)Global.Type.TROOP);
            Collider.X = -5;
            Collider.Y = -5;
            _image = new Image(isEnemy ? Assets.ENEMYTROOP : Assets.TROOP);
            _image.CenterOrigin();
            Graphic = _image;
            // Enemy troops fire half as often.
            if (isEnemy)
                shotTimerStart = 60;
        }

        public override void Update()
        {
            base.Update();

            if (shotTimer > 0)
                shotTimer--;

            Entity target = isEnemy ? FindEnemyTarget() : FindTroopTarget();
            if (target == null)
                return;

            float dx = target.X - X;
            float dy = target.Y - Y;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy);

            if (distance > range)
            {
                X += Global.troopSpeed * dx / distance;
                Y += Global.troopSpeed * dy / distance;
            }
            else if (shotTimer <= 0)
            {
                shotTimer = shotTimerStart;
                SoundManager.PlayRequestedSound("_shot", 0.5f);
                Scene.Add(new Bullet(X, Y, target.X, target.Y, isEnemy));
            }
        }

        /// <summary>
        /// The nearest enemy troop in sight, else the nearest enemy building anywhere.
        /// </summary>
        private Entity FindTroopTarget()
        {
            Entity target = Nearest(Scene.GetEntities<Troop>().FindAll(t => t.isEnemy && !t.isDead), sight);
            if (target == null)
                target = Nearest(Scene.GetEntities<EnemyTroopBuilding>(), float.MaxValue);
            return target;
        }

        /// <summary>
        /// The nearest of the player and the player's troops, if one is in sight.
        /// </summary>
        private Entity FindEnemyTarget()
        {
            List<Entity> foes = new List<Entity>(Scene.GetEntities<Troop>().FindAll(t => !t.isEnemy && !t.isDead));
            foes.Add(Global.player);
            return Nearest(foes, sight);
        }

        private Entity Nearest<T>(List<T> entities, float maxDistance) where T : Entity
        {
            Entity nearest = null;
            float best = maxDistance * maxDistance;
            foreach (T e in entities)
            {
                float d = (e.X - X) * (e.X - X) + (e.Y - Y) * (e.Y - Y);
                if (d <= best)
                {
                    best = d;
                    nearest = e;
                }
            }
            return nearest;
        }

        /// <summary>
        /// Called by the bullet that hits this troop; an enemy death counts as a kill.
        /// </summary>
        public void Die()
        {
            if (isDead)
                return;
            isDead = true;
            if (isEnemy)
                Global.kills++;
            Global.PlayTroopDeathSound();
            RemoveSelf();
        }
    }
}
