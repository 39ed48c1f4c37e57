using System;
using Otter;
using RalnoTro.scenes.Levels;

namespace RalnoTro.entities.MapEntities;

internal class Door : Entity
{
    private Spritemap<string> _spriteMap;

    public Door(float x, float y) : base(0, 0)
    {
        X = x;
        Y = y;
        _spriteMap = new Spritemap<string>("assets/gfx/objects/door.png", 300, 300);
        _spriteMap.Add("main", new int[] {0}, new float[] {7, 7});
        _spriteMap.Play("main", true);
        // A 150x150 box shifted by -50 each way, set before the 0.7 scale and centre origin.
        SetHitbox(150, 150, Global.Type.DOOR);
        Collider.X = -50;
        Collider.Y = -50;
        _spriteMap.Scale = .7f;
        _spriteMap.CenterOrigin();
        Graphic = _spriteMap;
        Layer = 0;
    }

    public override void Update()
    {
        base.Update();
        var doorCollide = Collider.Collide((int)X, (int)Y, new[] {Global.Type.PLAYER});
        // The key is spent on the first overlap, so the level change happens only once per key.
        if (doorCollide != null && Global.HasKey)
        {
            Global.HasKey = false;
            Global.Score += 10;
            RalnoTro.Utility.SoundManager.PlayRequestedSound("_unlockDoor", 2f);
            // Each check runs after the previous scene swap, so it depends on RemoveScene and
            // GetScene updating at once; if they did, opening level one's door could skip through
            // to level four in a single update.
            scenes.Levels.LevelOne levelOne = Global.GAME.GetScene<scenes.Levels.LevelOne>();
            
            // this destroys the first level and goes to the second one when you open the door
            if (levelOne != null)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new LevelTwo());
            }
            
            scenes.Levels.LevelTwo levelTwo = Global.GAME.GetScene<scenes.Levels.LevelTwo>();
            
            // This destroys the second level and goes to the THIRD one when you open that door
            if (levelTwo != null)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new LevelThree());
            }
            
            
            
            scenes.Levels.LevelThree levelThree = Global.GAME.GetScene<scenes.Levels.LevelThree>();
            
            // destroys the third level and goes to the fourth one when you open that door
            if (levelThree != null)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new LevelFour());
            }
            
            Destroy();
        }
        else if (doorCollide != null && !Global.HasKey)
        {
            // Without a key the message is written on every frame the player overlaps the door.
            Global.WriteWord(300, 400, "You need a key!", Color.FromBytes(255, 255, 0), 1, -10, Scene, 300, 12);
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
