// Stand-in for Otter's BasicMovement: moves its entity each frame by its Axis and Speed, a pixel at a
// time, stopping at colliders with its collision tags.
using System;
using System.Collections.Generic;

namespace Otter
{
    public class Speed
    {
        public float X;
        public float Y;
        public float MaxX;
        public float MaxY;

        public Speed(float max) : this(max, max) { }

        public Speed(float maxX, float maxY)
        {
            MaxX = maxX;
            MaxY = maxY;
        }
    }

    public class BasicMovement : Component
    {
        public Axis Axis;
        public Collider Collider;
        public Speed Speed;
        public float SpeedScale = 100;
        public bool Freeze;
        public List<int> CollisionsSolid = new List<int>();
        float remainderX, remainderY;

        /// <summary>
        /// The accel argument is ignored: Update sets the speed straight to the axis times the
        /// maximum each frame, while Otter's BasicMovement accelerates toward it.
        /// </summary>
        public BasicMovement(float xMax, float yMax, float accel)
        {
            Speed = new Speed(xMax, yMax);
        }

        public void AddCollision(params int[] tags) => CollisionsSolid.AddRange(tags);
        public void RemoveCollision(params int[] tags)
        {
            foreach (int t in tags) CollisionsSolid.Remove(t);
        }

        public override void Update()
        {
            if (Freeze || Axis == null) return;
            // the maxima are caps: a forced axis beyond 1 still moves at most MaxX, MaxY
            Speed.X = Math.Clamp(Axis.X * Speed.MaxX, -Speed.MaxX, Speed.MaxX);
            Speed.Y = Math.Clamp(Axis.Y * Speed.MaxY, -Speed.MaxY, Speed.MaxY);
            MoveX(Speed.X / SpeedScale);
            MoveY(Speed.Y / SpeedScale);
        }

        bool Blocked(float x, float y)
        {
            Collider c = Collider ?? Entity.Collider;
            return c != null && CollisionsSolid.Count > 0 && c.Collide(x, y, CollisionsSolid.ToArray()) != null;
        }

        void MoveX(float amount)
        {
            remainderX += amount;
            int steps = (int)Math.Truncate(remainderX);
            remainderX -= steps;
            for (int i = 0; i < Math.Abs(steps); i++)
            {
                if (Blocked(Entity.X + Math.Sign(steps), Entity.Y)) { remainderX = 0; break; }
                Entity.X += Math.Sign(steps);
            }
        }

        void MoveY(float amount)
        {
            remainderY += amount;
            int steps = (int)Math.Truncate(remainderY);
            remainderY -= steps;
            for (int i = 0; i < Math.Abs(steps); i++)
            {
                if (Blocked(Entity.X, Entity.Y + Math.Sign(steps))) { remainderY = 0; break; }
                Entity.Y += Math.Sign(steps);
            }
        }
    }
}
