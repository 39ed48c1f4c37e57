/*
 * A 64x208 box drawn from its top-left corner. On every frame it overlaps a collider found with
 * tag 0, it strips the SOLID tag from that collider's entity and adds 1000 to Global.Score.
 */
using Otter;

namespace Zilch.entities;

internal class Destructor : Entity
{
    private Spritemap<string> _spriteMap;

    public Destructor(float x, float y) : base()
    {
        X = x;
        Y = y;

        SetHitbox(64, 208);

        _spriteMap = new("assets/gfx/ui/destructor.png", 64, 208);
        _spriteMap.Add("main", new int[] { 0 }, 3, 3);
        _spriteMap.Play("main", true);
        _spriteMap.FlippedX = false;

        Graphic = _spriteMap;
        Layer = 1;
    }

    public override void Update()
    {
        base.Update();

        Collider found = Collider.Collide(X, Y, 0);
        // The 1000 points are added on each frame a match is found, so an overlap that lasts keeps
        // adding to the score.
        if (found != null)
        {
            found.Entity.Collider.RemoveTag(Global.Type.SOLID);
            Global.Score += 1000;
        }
    }

    public override void Render()
    {
        base.Render();
    }

    public void Destroy()
    {
        RemoveSelf();
    }
}
