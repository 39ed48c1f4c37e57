using Otter;

namespace Zilch.entities;

/// <summary>
/// Level 10 ship: drifts around the 1440x960 level, turning back at its edges, and drops a CarDown
/// every 60 to 119 frames.
/// </summary>
internal class SpaceShip : Entity
{
    private Spritemap<string> _spriteMap;

    private float _speedX = Rand.Float(-4f, 4f);
    private float _speedY = Rand.Float(-3f, 3f);
    private int _dropTimer = Rand.Int(60, 120);

    public SpaceShip(float x, float y) : base()
    {
        X = x;
        Y = y;

        SetHitbox(100, 50, Global.Type.SPACESHIP);
        Collider.X = -50;
        Collider.Y = -25;

        _spriteMap = new("assets/gfx/entities/SpaceShip.png", 100, 50);
        _spriteMap.Add("fly", [0, 1], 3, 3);
        _spriteMap.CenterOrigin();
        _spriteMap.Play("fly", true);

        Graphic = _spriteMap;
        Layer = 1;
    }

    public override void Update()
    {
        base.Update();

        X += _speedX;
        Y += _speedY;
        if (X < 0 || X > 1440) _speedX = -_speedX;
        if (Y < 0 || Y > 960) _speedY = -_speedY;

        // Each drop is a falling car; on this level one that reaches the player costs 1 health a
        // frame instead of the run.
        if (_dropTimer > 0) _dropTimer--;
        if (_dropTimer <= 0)
        {
            _dropTimer = Rand.Int(60, 120);
            Scene.Add(new CarDown(X, Y, false));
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
