// Stand-in for Otter's Scene: entity lists with deferred adds and removes, groups, the camera and a
// registry of colliders by tag. Nothing is drawn; DrawOrder() gives the order the screen dump uses.
using System.Collections.Generic;
using System.Linq;

namespace Otter
{
    public class Scene
    {
        public Game Game;
        public float CameraX;
        public float CameraY;
        public float Timer;

        readonly int width, height;
        internal readonly List<Entity> entities = new List<Entity>();
        readonly List<Entity> toAdd = new List<Entity>();
        readonly List<Entity> toRemove = new List<Entity>();
        readonly List<Graphic> graphics = new List<Graphic>();
        readonly HashSet<int> pausedGroups = new HashSet<int>();
        internal readonly Dictionary<int, List<Collider>> collidersByTag = new Dictionary<int, List<Collider>>();
        // the draw order is kept between frames and sorted again only when it no longer holds
        readonly List<Entity> drawOrder = new List<Entity>();
        bool drawOrderDirty = true;
        long nextSeq;

        public Scene(int width = 0, int height = 0)
        {
            this.width = width;
            this.height = height;
        }

        // a zero size means the game's size
        public int Width => width > 0 ? width : (Game ?? Game.Instance)?.Width ?? 0;
        public int Height => height > 0 ? height : (Game ?? Game.Instance)?.Height ?? 0;
        public float HalfWidth => Width / 2f;
        public float HalfHeight => Height / 2f;

        public float MouseX => (Game ?? Game.Instance).mouseX + CameraX;
        public float MouseY => (Game ?? Game.Instance).mouseY + CameraY;

        public void CenterCamera(float x, float y)
        {
            CameraX = x - HalfWidth;
            CameraY = y - HalfHeight;
        }

        public T Add<T>(T entity) where T : Entity
        {
            entity.Scene = this;
            if (entity.pendingRemove) { toRemove.Remove(entity); entity.pendingRemove = false; }
            if (!entity.inScene && !entity.pendingAdd) { toAdd.Add(entity); entity.pendingAdd = true; }
            return entity;
        }

        internal void Remove(Entity entity)
        {
            if (entity.pendingAdd) { toAdd.Remove(entity); entity.pendingAdd = false; entity.Scene = null; return; }
            if (entity.inScene && !entity.pendingRemove) { toRemove.Add(entity); entity.pendingRemove = true; }
        }

        public T AddGraphic<T>(T graphic) where T : Graphic
        {
            graphics.Add(graphic);
            return graphic;
        }

        public List<T> GetEntities<T>() where T : Entity
        {
            var list = new List<T>();
            foreach (Entity e in entities)
                if (e is T t) list.Add(t);
            return list;
        }

        public void PauseGroup(int group) => pausedGroups.Add(group);
        public void ResumeGroup(int group) => pausedGroups.Remove(group);
        public bool IsGroupPaused(int group = 0) => pausedGroups.Contains(group);

        public virtual void Begin() { }
        public virtual void Update() { }
        public virtual void Render() { }

        internal void UpdateLists()
        {
            while (toRemove.Count > 0 || toAdd.Count > 0)
            {
                var removing = new HashSet<Entity>(toRemove);
                toRemove.Clear();
                if (removing.Count > 0)
                {
                    drawOrderDirty = true;
                    entities.RemoveAll(removing.Contains);
                    var gone = new HashSet<Collider>(removing.SelectMany(e => e.Colliders));
                    foreach (var list in collidersByTag.Values) list.RemoveAll(gone.Contains);
                    foreach (Collider c in gone) c.registered.Clear();
                }
                foreach (Entity e in removing)
                {
                    e.inScene = false;
                    e.pendingRemove = false;
                    if (e.Scene == this) e.Scene = null;
                }
                var adding = toAdd.ToList();
                toAdd.Clear();
                foreach (Entity e in adding)
                {
                    e.pendingAdd = false;
                    e.addSeq = nextSeq++;
                    drawOrderDirty = true;
                    entities.Add(e);
                    e.inScene = true;
                    foreach (Collider c in e.Colliders) Register(c);
                }
                foreach (Entity e in adding)
                    if (e.inScene) e.Added();
            }
        }

        internal void Register(Collider c)
        {
            foreach (int tag in c.Tags)
            {
                if (!collidersByTag.TryGetValue(tag, out var list)) collidersByTag[tag] = list = new List<Collider>();
                if (c.registered.Add(tag)) list.Add(c);
            }
        }

        internal void Unregister(Collider c)
        {
            foreach (int tag in c.registered)
                if (collidersByTag.TryGetValue(tag, out var list)) list.Remove(c);
            c.registered.Clear();
        }

        bool Active(Entity e) => e.inScene && (pausedGroups.Count == 0 || !pausedGroups.Contains(e.Group));

        internal void UpdateFrame()
        {
            UpdateLists();
            var list = entities.ToArray();
            foreach (Entity e in list) if (Active(e)) e.UpdateFirst();
            Update();
            foreach (Entity e in list)
            {
                if (!Active(e)) continue;
                foreach (Component c in e.Components.ToArray()) c.Update();
                e.Update();
                e.Timer++;
            }
            foreach (Graphic g in graphics) g.Update();
            foreach (Entity e in list)
                if (Active(e)) foreach (Graphic g in e.Graphics) g.Update();
            Timer++;
            Render();
            foreach (Entity e in DrawOrder()) e.Render();
        }

        // a lower Layer draws on top, so the higher layers come first; the same layer keeps its add order
        internal IEnumerable<Entity> DrawOrder()
        {
            if (drawOrderDirty || !DrawOrderHolds())
            {
                drawOrder.Clear();
                drawOrder.AddRange(entities.OrderByDescending(e => e.Layer));
                drawOrderDirty = false;
            }
            return drawOrder.Where(e => e.inScene && e.Visible);
        }

        // true while no Layer change has broken the kept order (higher layer first, then add order)
        bool DrawOrderHolds()
        {
            for (int i = 1; i < drawOrder.Count; i++)
            {
                Entity a = drawOrder[i - 1], b = drawOrder[i];
                if (a.Layer < b.Layer || (a.Layer == b.Layer && a.addSeq > b.addSeq)) return false;
            }
            return true;
        }
    }
}
