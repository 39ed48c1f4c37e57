// Stand-in for Otter's Entity and Component: position, graphics, colliders, components and the
// update hooks the scene calls. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace Otter
{
    public class Entity
    {
        public float X;
        public float Y;
        public int Layer;
        public int Group;
        public bool Collidable = true;
        public bool Visible = true;
        public float Timer;
        public Scene Scene;
        public List<Graphic> Graphics = new List<Graphic>();
        public List<Collider> Colliders = new List<Collider>();
        public List<Component> Components = new List<Component>();

        internal bool inScene, pendingAdd, pendingRemove;
        // when the entity joined its scene's list; ties in the draw order follow it
        internal long addSeq;

        public Entity(float x = 0, float y = 0, Graphic graphic = null, Collider collider = null, string name = "")
        {
            X = x;
            Y = y;
            if (graphic != null) AddGraphic(graphic);
            if (collider != null) AddCollider(collider);
        }

        public Graphic Graphic
        {
            get => Graphics.Count > 0 ? Graphics[0] : null;
            set
            {
                Graphics.Clear();
                if (value != null) Graphics.Add(value);
            }
        }

        public Collider Collider
        {
            get => Colliders.Count > 0 ? Colliders[0] : null;
            set
            {
                foreach (Collider c in Colliders.ToArray()) RemoveCollider(c);
                if (value != null) AddCollider(value);
            }
        }

        public T AddGraphic<T>(T graphic) where T : Graphic
        {
            Graphics.Add(graphic);
            return graphic;
        }

        public T AddGraphic<T>(T graphic, float x, float y) where T : Graphic
        {
            graphic.X = x;
            graphic.Y = y;
            return AddGraphic(graphic);
        }

        public void RemoveGraphic(Graphic graphic) => Graphics.Remove(graphic);

        public T AddCollider<T>(T collider) where T : Collider
        {
            collider.Entity = this;
            Colliders.Add(collider);
            if (inScene) Scene.Register(collider);
            return collider;
        }

        public void RemoveCollider(Collider collider)
        {
            if (!Colliders.Remove(collider)) return;
            if (inScene) Scene.Unregister(collider);
        }

        public BoxCollider SetHitbox(int width, int height, params int[] tags)
        {
            foreach (Collider c in Colliders.ToArray()) RemoveCollider(c);
            return AddCollider(new BoxCollider(width, height, tags));
        }

        public BoxCollider SetHitbox(int width, int height, Enum tag, params Enum[] tags)
        {
            var all = new int[tags.Length + 1];
            all[0] = Convert.ToInt32(tag);
            for (int i = 0; i < tags.Length; i++) all[i + 1] = Convert.ToInt32(tags[i]);
            return SetHitbox(width, height, all);
        }

        public Collider Collide(float x, float y, params int[] tags)
        {
            foreach (Collider c in Colliders)
            {
                Collider hit = c.Collide(x, y, tags);
                if (hit != null) return hit;
            }
            return null;
        }

        public T AddComponent<T>(T component) where T : Component
        {
            component.Entity = this;
            Components.Add(component);
            component.Added();
            return component;
        }

        public void AddComponents(params Component[] components)
        {
            foreach (Component c in components) AddComponent(c);
        }

        public List<T> GetEntities<T>() where T : Entity => Scene.GetEntities<T>();

        // deferred: the entity keeps its Scene and finishes this update
        public void RemoveSelf() => Scene?.Remove(this);

        public virtual void Added() { }
        public virtual void UpdateFirst() { }
        public virtual void Update() { }
        public virtual void Render() { }
    }

    public class Component
    {
        public Entity Entity;

        public virtual void Added() { }
        public virtual void Update() { }
    }
}
