using Otter;
using Zilch.Utilities;

namespace Zilch.entities;

/// <summary>
/// Level picker cursor. A and D step it along the row of ten boxes (50 px apart); Enter or a left
/// click starts the level under it, if that level is unlocked.
/// </summary>
internal class PlayerLevelSelect : Entity
{
    private Spritemap<string> _spriteMap;

    private int _level = 1;
    private float _startX;

    public PlayerLevelSelect(float x, float y) : base()
    {
        X = x;
        Y = y;
        _startX = x;

        _spriteMap = new("assets/gfx/entities/player.png", 50, 50);
        _spriteMap.Add("stand", new int[] { 0 }, 3, 3);
        _spriteMap.CenterOrigin();
        _spriteMap.Play("stand", true);

        Graphic = _spriteMap;
        // Above the boxes (0) and their numbers (-1).
        Layer = -2;
    }

    public override void Update()
    {
        base.Update();
        Controller controller = Global.PlayerSession.Controller;

        if (controller.Button("A").Pressed && _level > 1)
        {
            _level--;
            SoundManager.PlayRequestedSound("_pop");
        }
        if (controller.Button("D").Pressed && _level < 10)
        {
            _level++;
            SoundManager.PlayRequestedSound("_pop");
        }
        X = _startX + (_level - 1) * 50;

        if ((controller.Button("Start").Pressed || controller.Button("LeftMouseClick").Pressed) && _level <= Global.LevelsUnlocked)
        {
            SoundManager.PlayRequestedSound("_pop");
            // Same start state TransitionLevel gives a new level.
            Global.PlayerX = 40;
            Global.SwirlingObjects = 0;
            Global.GAME.RemoveScene();
            TransitionLevel.AddLevel(_level);
        }
    }

    public override void Render()
    {
        base.Render();
    }
}
