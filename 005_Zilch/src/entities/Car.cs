/*
 * Drives a randomly tinted car 10 pixels per frame across a field 1440 pixels wide, and removes it
 * quietly once it passes the far edge. Each Update first checks for house, lamppost, silver bell
 * or grandma colliders. A hit scores 20 points, zeroes Global.SwirlingObjects, launches every
 * tagged object of those four kinds into a bounce and swaps the car for a DeadCar. Only a car that
 * has not just crashed then checks for the player, lowering Global.PlayerHealth.
 */
using Otter;
using Zilch.Utilities;

namespace Zilch.entities;

internal class Car : Entity
{
    private Spritemap<string> _spriteMap;

    /// <summary>
    /// Set on a crash so that the player check later in the same Update is skipped for a car that
    /// has already been removed.
    /// </summary>
    private bool isDead;

    /// <summary>
    /// True means the car starts on the left, drives right and has its sprite mirrored; DeadCar
    /// receives the same value.
    /// </summary>
    private bool _isLeft;
    /// <summary>
    /// Keeps the random tint so the wreck made in Destroy has the same colour.
    /// </summary>
    private Color _color;

    public Car(float x, float y, bool isLeft) : base()
    {
        X = x;
        Y = y;
        _isLeft = isLeft;

        SetHitbox(40, 20, Global.Type.CAR);
        // Shifting the 40-wide box by -20 centres it on X, matching the centred 50x50 sprite; with
        // Y at 0 the box spans Y to Y+20, the lower half of the sprite.
        Collider.X = -20;
        Collider.Y = 0;

        _spriteMap = new("assets/gfx/entities/car.png", 50, 50);
        _spriteMap.Add("drive", [0, 1], 3, 3);
        _spriteMap.CenterOrigin();
        _spriteMap.Play("drive", true);
        if (isLeft) _spriteMap.FlippedX = true;
        _spriteMap.Color = Color.Random;
        _color = _spriteMap.Color;

        Graphic = _spriteMap;
        Layer = 1;
    }

    public override void Update()
    {
        base.Update();

        if (_isLeft)
        {
            X += 10;
            if (X > 1440) Destroy();
        }
        else
        {
            X -= 10;
            if (X < 0) Destroy();
        }

        if (AmCollidingWithObjects())
        {
            isDead = true;
            Global.Score += 20;
            // The bing plays only when the shared counter is at 15 or more; the counter is zeroed
            // either way.
            if (Global.SwirlingObjects >= 15) SoundManager.PlayRequestedSound(RandomBingSound());
            Global.SwirlingObjects = 0;

            // Every tagged bell in the scene is launched, not only the one hit; BounceY lies 12
            // pixels below it, against 112 for houses and lampposts and 52 for grandmas.
            var bells = GetEntities<SilverBell>();
            foreach (var entity in bells)
            {
                if (entity.Collider.HasTag(Global.Type.C_SILVERBELL))
                {
                    entity.CollidedWithPlayer = false;
                    entity.SpringSprangSprung = true;
                    entity.BounceY = entity.Y + 12f;
                }
            }

            var houses = GetEntities<House>();
            foreach (var houseEntity in houses)
            {
                if (houseEntity.Collider.HasTag(Global.Type.C_HOUSE))
                {
                    houseEntity.CollidedWithPlayer = false;
                    houseEntity.SpringSprangSprung = true;
                    houseEntity.BounceY = houseEntity.Y + 112f;
                }
            }

            var lampostBounce = GetEntities<Lampost>();
            foreach (var lampostEntity in lampostBounce)
            {
                if (lampostEntity.Collider.HasTag(Global.Type.C_LAMPOST))
                {
                    lampostEntity.CollidedWithPlayer = false;
                    lampostEntity.SpringSprangSprung = true;
                    lampostEntity.BounceY = lampostEntity.Y + 112f;
                }
            }
                
            var grandmaBounce = GetEntities<Grandma>();
            foreach (var grandmaEntity in grandmaBounce)
            {
                if (grandmaEntity.Collider.HasTag(Global.Type.C_GRANDMA))
                {
                    grandmaEntity.CollidedWithPlayer = false;
                    grandmaEntity.SpringSprangSprung = true;
                    grandmaEntity.BounceY = grandmaEntity.Y + 52f;
                }
            }

            // Passing true spawns the wreck; the edge exits above call Destroy without it and
            // leave nothing behind.
            Destroy(true);
        }

        if (!isDead)
        {
            Collider hitPlayer = Collider.Collide((int)X, (int)Y, Global.Type.PLAYER);
            // The car stays alive on contact, so every overlapping frame repeats this: health
            // drops by one for each scene entry that is the Forest10 scene and is set to zero for
            // any other entry.
            if (hitPlayer != null)
            {
                //gameover
                foreach (Scene scene in Global.GAME.Scenes)
                    if (scene == Global.GAME.GetScene<Scenes.Forest10>())
                        Global.PlayerHealth--;
                    else
                        Global.PlayerHealth = 0;
                SoundManager.PlayRequestedSound(RandomYelpSound(), .5f);
            }
        }
    }

    public bool AmCollidingWithObjects()
    {
        Collider house = Collider.Collide((int)X, (int)Y, Global.Type.C_HOUSE);
        Collider lampost = Collider.Collide((int)X, (int)Y, Global.Type.C_LAMPOST);
        Collider bell = Collider.Collide((int)X, (int)Y, Global.Type.C_SILVERBELL);
        Collider grandma = Collider.Collide((int)X, (int)Y, Global.Type.C_GRANDMA);

        if (bell != null || house != null || lampost != null || grandma != null) return true;
        else return false;
    }

    /// <summary>
    /// Rand.Int(1, 8) picks the name; results 1 to 7 map to the listed variants and anything else
    /// falls back to the first.
    /// </summary>
    private string RandomBingSound()
    {
        switch (Rand.Int(1, 8))
        {
            case 1:
                return "_bing";
            case 2:
                return "_bing1";
            case 3:
                return "_bing2";
            case 4:
                return "_bing3";
            case 5:
                return "_bing4";
            case 6:
                return "_bing5";
            case 7:
                return "_bing6";
            default:
                return "_bing";
        }
    }

    private string RandomYelpSound()
    {
        switch (Rand.Int(1, 11))
        {
            case 1:
                return "_yelp";
            case 2:
                return "_yelp1";
            case 3:
                return "_yelp2";
            case 4:
                return "_yelp3";
            case 5:
                return "_yelp4";
            case 6:
                return "_yelp5";
            case 7:
                return "_yelp6";
            case 8:
                return "_yelp7";
            case 9:
                return "_yelp8";
            case 10:
                return "_yelp9";
            default:
                return "_yelp";
        }
    }

    public override void Render()
    {
        base.Render();
    }

    public void Destroy(bool isLoud = false)
    {
        if (isLoud) Global.GAME.Scene.Add(new DeadCar(X, Y, _isLeft, _color, Y + 100));
        RemoveSelf();
    }
}
