using Otter;

namespace Zilch.entities;

/// <summary>
/// Resting wreck a DeadCar leaves once it stops bouncing: one still frame in the car's colour and
/// facing, with no hitbox and no behaviour of its own.
/// </summary>
internal class ReallyDeadCar : Entity
{
    private Spritemap<string> _spriteMap;

    public ReallyDeadCar(float x, float y, bool isLeft, Color color) : base()
    {
        X = x;
        Y = y;

        _spriteMap = new("assets/gfx/entities/reallydeadcar.png", 50, 50);
        _spriteMap.Add("dead", new int[] { 0 }, 3, 3);
        _spriteMap.CenterOrigin();
        _spriteMap.Play("dead", true);
        _spriteMap.FlippedX = isLeft;
        _spriteMap.Color = color;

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
