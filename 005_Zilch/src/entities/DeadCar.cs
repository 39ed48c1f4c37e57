/*
 * Animates a crashed car as a spinning wreck that drifts sideways, rises and then falls along a
 * random launch angle until it has crossed its landing line four times. The four bounce flags work
 * as a step counter for those landings, and each landing sets a smaller upward push and plays a
 * sound. After the fourth landing it resets its motion fields and hands over to a ReallyDeadCar
 * with the same direction and colour. At the screen edges, 0 and 1440, the launch angle turns by
 * 90 degrees instead of the wreck moving that frame.
 */
using System;
using Otter;
using Zilch.Utilities;

namespace Zilch.entities;

internal class DeadCar : Entity
{
    private Spritemap<string> _spriteMap;
    private Color _color;
    private bool _isLeft;
    /// <summary>
    /// Starts true, so the wreck moves from its first Update; it is cleared once the bouncing ends.
    /// </summary>
    public bool SpringSprangSprung = true;

    private double speed = Rand.Float(2, 6);
    /// <summary>
    /// The upward push is multiplied by the sine of the angle and shrinks by 0.1 per frame.
    /// Starting at 6, the wreck rises for about 60 frames before the push turns negative and it
    /// falls.
    /// </summary>
    private float decayingnumber = 6;
    /// <summary>
    /// Launch angle in radians. Its sine stays positive, about 0.48 at 0.5 and 0.52 at 2.6, so
    /// every launch starts upward. Its cosine runs from about 0.88 to -0.86, so the drift can go
    /// either way.
    /// </summary>
    private double radianAngle = Rand.Float(.5f, 2.6f);
    private bool firstbounce = true;
    private bool secondbounce = false;
    private bool thirdbounce = false;
    private bool fourthbounce = false;

    private bool activateremove = false;
    private float triggerremove = 50;
    public bool donebouncing = false;
    /// <summary>
    /// A landing counts once Y passes below BounceY plus _yo; Car passes its own Y + 100 here.
    /// </summary>
    public float BounceY = 12;
    private float _yo = 0;

    /// <summary>
    /// Stays false within this class, so the sideways step always takes the subtracting branch.
    /// </summary>
    private bool isLLeft = false;

    public DeadCar(float x, float y, bool isLeft, Color color, float bounceY) : base()
    {
        X = x;
        Y = y;
        _isLeft = isLeft;
        _color = color;

        BounceY = bounceY;

        SetHitbox(40, 20, Global.Type.CAR);
        Collider.X = -20;
        Collider.Y = 0;

        _spriteMap = new("assets/gfx/entities/deadcar.png", 50, 50);
        _spriteMap.Add("die", [0, 1, 2, 3, 4, 3, 2, 1], 3, 3);
        _spriteMap.CenterOrigin();
        _spriteMap.Play("die", true);
        if (isLeft) _spriteMap.FlippedX = true;
        _spriteMap.Color = color;

        Graphic = _spriteMap;
        Layer = 1;
        SoundManager.PlayRequestedSound("_boom");
    }

    public override void Update()
    {
        base.Update();

        if (SpringSprangSprung)
        {
            if (X < 0)
            {
                //wall left
                X += 5;
                // The angle is converted to degrees, turned by 90 and converted back, and the
                // wreck is nudged 5 pixels inward; it makes no move and no landing check on that
                // frame.
                float d = MathHelper.ToDegrees((float)radianAngle);
                radianAngle = MathHelper.ToRadians(d + 90f);
            }
            else if (X >= 1440)
            {
                //wall right
                X -= 5;
                float d = MathHelper.ToDegrees((float)radianAngle);
                radianAngle = MathHelper.ToRadians(d - 90f);
            }
            else
            {
                donebouncing = false;
                Collider colliding = Collider.Collide(X, Y, 0);
                if (colliding != null)
                {
                    X += 0;
                }

                if (isLLeft) X += (float)speed * (float)Math.Cos(radianAngle);
                else X -= (float)speed * (float)Math.Cos(radianAngle);
                
                Y -= (decayingnumber) * (float)Math.Sin(radianAngle);
                _spriteMap.Angle += 16f;
                decayingnumber -= .1f;

                // At most one landing branch runs per frame, and the flags keep the order first,
                // second, third, fourth; the push resets to 4, then 2, then 1, so each hop is
                // lower.
                if (Y > BounceY + _yo && firstbounce)
                {
                    firstbounce = false;
                    secondbounce = true;
                    decayingnumber = 4;
                    SoundManager.PlayRequestedSound(RandomBounceSound());
                }
                else if (Y > BounceY + _yo && secondbounce)
                {
                    decayingnumber = 2;
                    secondbounce = false;
                    thirdbounce = true;
                    SoundManager.PlayRequestedSound(RandomBounceSound());
                }
                else if (Y > BounceY + _yo && thirdbounce)
                {
                    decayingnumber = 1;
                    thirdbounce = false;
                    fourthbounce = true;
                    SoundManager.PlayRequestedSound(RandomBounceSound());
                }
                else if (Y > BounceY + _yo && fourthbounce)
                {
                    fourthbounce = false;
                    //everythings done now
                    activateremove = true;
                    triggerremove = 30;

                    SoundManager.PlayRequestedSound(RandomBounceSound());
                }

                // Reached on the frame of the fourth landing: the motion fields return to their
                // start values and then Destroy replaces this entity.
                if (activateremove)
                {
                    SpringSprangSprung = false;
                    donebouncing = true;
                    _spriteMap.Angle = 0f;
                    triggerremove -= .5f;

                    speed = Rand.Float(2, 6);
                    decayingnumber = 6;
                    radianAngle = Rand.Float(.5f, 2.6f);
                    firstbounce = true;
                    secondbounce = false;
                    thirdbounce = false;
                    fourthbounce = false;

                    activateremove = false;
                    donebouncing = false;

                    _yo = 0;

                    Destroy();

                    Collider foundobj = Collider.Collide(X, Y, 0);
                    if (foundobj != null || X < 0 || X >= 1440 || Y < 0 || Y >= 960)
                    {
                        X += 0;
                    }
                }
            }
        }
    }

    private string RandomBounceSound()
    {
        switch (Rand.Int(1, 11))
        {
            case 1:
                return "_carLand";
            case 2:
                return "_carLand1";
            case 3:
                return "_carLand2";
            case 4:
                return "_carLand3";
            case 5:
                return "_carLand4";
            case 6:
                return "_carLand5";
            case 7:
                return "_carLand6";
            case 8:
                return "_carLand7";
            case 9:
                return "_carLand8";
            case 10:
                return "_carLand9";
            default:
                return "_carLand";
        }
    }

    public override void Render()
    {
        base.Render();
    }

    /// <summary>
    /// Always spawns the ReallyDeadCar, passing position, direction and colour but not the spin.
    /// </summary>
    public void Destroy()
    {
        Global.GAME.Scene.Add(new ReallyDeadCar(X, Y, _isLeft, _color));
        RemoveSelf();
    }
}
