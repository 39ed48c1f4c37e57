using System;
using Otter;
using Zilch.Utilities;

namespace Zilch.entities;

/// <summary>
/// Wolf running at Global.WolfSpeed px per frame toward where the player was when it last took
/// aim, which it does every 100 frames. It bites on touching the player and every 50 frames while
/// it stays on them, 1 health a bite; touching a swirling object flings the whole swirl away and
/// kills the wolf instead.
/// </summary>
internal class Wolf : Entity
{
    private Spritemap<string> _spriteMap;

    private bool isDead;
    private int biteTimer = 0;
    private int aimTimer = 0;
    private double angle;

    public Wolf(float x, float y) : base()
    {
        X = x;
        Y = y;

        SetHitbox(60, 40, Global.Type.WOLF);
        Collider.X = -30;
        Collider.Y = -20;

        _spriteMap = new("assets/gfx/entities/wolf.png", 100, 100);
        _spriteMap.Add("run", [0, 1, 2, 3, 4, 5, 6, 7], 3, 3);
        _spriteMap.CenterOrigin();
        _spriteMap.Play("run", true);

        Graphic = _spriteMap;
        Layer = 1;
    }

    public override void Update()
    {
        base.Update();

        // Aims at the player's last written position, then keeps that heading until the next aim.
        if (aimTimer <= 0)
        {
            angle = Math.Atan2(Global.PlayerY - Y, Global.PlayerX - X);
            aimTimer = 100;
        }
        aimTimer--;
        X += Global.WolfSpeed * (float)Math.Cos(angle);
        Y += Global.WolfSpeed * (float)Math.Sin(angle);
        _spriteMap.FlippedX = Math.Cos(angle) < 0;

        // The swirl is checked first, so a shielded player is never bitten on the same frame.
        if (AmCollidingWithObjects())
        {
            isDead = true;
            Global.SwirlingObjects = 0;

            // As with the cars, every swirling object is thrown off, not only the one touched.
            foreach (var bell in GetEntities<SilverBell>())
            {
                if (bell.Collider.HasTag(Global.Type.C_SILVERBELL))
                {
                    bell.CollidedWithPlayer = false;
                    bell.SpringSprangSprung = true;
                    bell.BounceY = bell.Y + 12f;
                }
            }
            foreach (var house in GetEntities<House>())
            {
                if (house.Collider.HasTag(Global.Type.C_HOUSE))
                {
                    house.CollidedWithPlayer = false;
                    house.SpringSprangSprung = true;
                    house.BounceY = house.Y + 112f;
                }
            }
            foreach (var lampost in GetEntities<Lampost>())
            {
                if (lampost.Collider.HasTag(Global.Type.C_LAMPOST))
                {
                    lampost.CollidedWithPlayer = false;
                    lampost.SpringSprangSprung = true;
                    lampost.BounceY = lampost.Y + 112f;
                }
            }
            foreach (var grandma in GetEntities<Grandma>())
            {
                if (grandma.Collider.HasTag(Global.Type.C_GRANDMA))
                {
                    grandma.CollidedWithPlayer = false;
                    grandma.SpringSprangSprung = true;
                    grandma.BounceY = grandma.Y + 52f;
                }
            }

            SoundManager.PlayRequestedSound(RandomGruntSound());
            Destroy();
        }

        if (!isDead)
        {
            Collider bitten = Collider.Collide(X, Y, Global.Type.PLAYER);
            if (bitten != null && biteTimer <= 0)
            {
                biteTimer = 50;
                Global.PlayerHealth--;
                SoundManager.PlayRequestedSound("_growl", .5f);
            }
            if (biteTimer > 0) biteTimer--;
        }
    }

    /// <summary>
    /// True if the hitbox overlaps any swirling object at the current position.
    /// </summary>
    public bool AmCollidingWithObjects()
    {
        return Collider.Collide(X, Y, Global.Type.C_SILVERBELL, Global.Type.C_HOUSE, Global.Type.C_LAMPOST, Global.Type.C_GRANDMA) != null;
    }

    private string RandomGruntSound()
    {
        switch (Rand.Int(1, 7))
        {
            case 1:
                return "_grunt";
            case 2:
                return "_grunt1";
            case 3:
                return "_grunt2";
            case 4:
                return "_grunt3";
            case 5:
                return "_grunt4";
            case 6:
                return "_grunt5";
            default:
                return "_grunt";
        }
    }

    public override void Render()
    {
        base.Render();
    }

    /// <summary>
    /// Leaves a DeadWolf where the wolf fell.
    /// </summary>
    public void Destroy()
    {
        Global.GAME.Scene.Add(new DeadWolf(X, Y));
        RemoveSelf();
    }
}
