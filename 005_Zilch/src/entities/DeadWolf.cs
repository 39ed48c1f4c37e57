/*
 * Shows a still wolf corpse: frame 16 of the 100x100 wolf sheet, centred on the given point on
 * layer 1, with no hitbox or movement until Destroy removes it.
 */
using Otter;

namespace Zilch.entities;

internal class DeadWolf : Entity
{
    private Spritemap<string> _spriteMap;

    public DeadWolf(float x, float y) : base()
    {
        X = x;
        Y = y;

        _spriteMap = new("assets/gfx/entities/wolf.png", 100, 100);
        _spriteMap.Add("death", new int[] { 16 }, 3, 3);
        _spriteMap.CenterOrigin();
        _spriteMap.Play("death", true);
        _spriteMap.FlippedX = false;

        Graphic = _spriteMap;
        Layer = 1;
    }

    public override void Update()
    {
        base.Update();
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
