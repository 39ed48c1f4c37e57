using Otter;

namespace PenniesAreGold.objects
{
    /// <summary>
    /// An enemy building: it keeps one enemy troop out on guard, sending a new one
    /// guardTimerStart frames after the last fell, and is destroyed after health troop bullet hits.
    /// </summary>
    class EnemyTroopBuilding : Entity
    {
        private Image _image;
        private Troop guard = null;
        private int guardTimer = 0;
        public int guardTimerStart = 600; // in frames...60fps
        public int health = 3;

        public EnemyTroopBuilding(float x, float y)
        {
            X = x;
            Y = y;
            SetHitbox(32, 32, (int)Global.Type.ENEMYTROOPBUILDING);
            Collider.X = -16;
            Collider.Y = -16;
            // There is no enemy building picture, so the troop building is drawn in red.
            _image = new Image(Assets.TROOPBUILDING);
            _image.CenterOrigin();
            _image.Color = Color.Red;
            Graphic = _image;
        }

        public override void Update()
        {
            base.Update();

            if (guard != null && guard.isDead)
            {
                guard = null;
                guardTimer = guardTimerStart;
            }

            if (guardTimer > 0)
                guardTimer--;

            if (guard == null && guardTimer <= 0)
            {
                guard = new Troop(X, Y, true);
                Scene.Add(guard);
            }
        }

        /// <summary>
        /// Called by a troop bullet that hits this building.
        /// </summary>
        public void Hit()
        {
            health--;
            if (health == 0)
                RemoveSelf();
        }
    }
}
