/*
 * Places a 32x32 tile drawn from frame 11 of the tile sheet, with a hitbox tagged BOTTOMROCK at
 * zero offset so it covers exactly the sprite's area for other entities' collision checks.
 */
using System;
using Otter;
using RalnoTro.entities.MapEntities;

namespace RalnoTro.entities.MapEntities;

internal class BottomRock : Entity
{
    private Spritemap<string> _spriteMap;

    public BottomRock(float x, float y) : base(0, 0)
    {
        X = x;
        Y = y;
        _spriteMap = new Spritemap<string>("assets/gfx/maps/Tiles.png", 32, 32);
        _spriteMap.Add("main", new int[] {11}, new float[] {7, 7});
        _spriteMap.Play("main", true);
        SetHitbox(32, 32, Global.Type.BOTTOMROCK);
        Collider.X = 0;
        Collider.Y = 0;
        Graphic = _spriteMap;
        Layer = 0;
    }

    public override void Render()
    {
        base.Render();
    }
}
