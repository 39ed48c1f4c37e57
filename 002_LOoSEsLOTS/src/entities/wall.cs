/*
 * Collision-only entity with a hitbox of the given size tagged Item, which stops a sniper's creep
 * while it overlaps other enemies.
 */
using Otter;

namespace LOoSE_sLOTS.entities
{
    class wall : Entity
    {
        public wall(float x, float y, int colliderx, int collidery) : base(0, 0)
        {
            X = x;
            Y = y;
            SetHitbox(colliderx, collidery, (int)Global.Collider.Item);
        }

        public override void Render()
        {
            base.Render();
        }
    }
}
