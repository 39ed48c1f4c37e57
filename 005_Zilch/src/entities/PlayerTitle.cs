/*
 * Plays the player's walk-right animation as title scenery. It moves 5 pixels right per frame and
 * wraps to X = -10 once past 1440, so it loops across the screen with no hitbox or input.
 */
using Otter;

namespace Zilch.entities;

internal class PlayerTitle : Entity
{
    private Spritemap<string> _spriteMap;

    public PlayerTitle(float x, float y) : base()
    {
        X = x;
        Y = y;

        _spriteMap = new("assets/gfx/entities/player.png", 50, 50);
        _spriteMap.Add("walkRight", [1, 2, 3, 4, 5, 6, 7, 8], 3, 3);
        _spriteMap.CenterOrigin();
        _spriteMap.Play("walkRight", true);
        _spriteMap.FlippedX = false;

        Graphic = _spriteMap;
        Layer = 1;
    }

    public override void Update()
    {
        base.Update();

        X += 5;
        if (X > 1440) X = -10;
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
