/*
 * Places a treasure pickup looping 11 frames; touching a player sets Global.HasTreasure, adds
 * 10000 to the score, plays a sound, shows a flee message and removes the pickup. Separately, the
 * first update shows a one-time "You're Rich" message whether or not the player has touched it.
 */
using System;
using Otter;

namespace RalnoTro.entities.MapEntities;

internal class TreasureThingy : Entity
{
    private Spritemap<string> _spriteMap;
    private bool isRichMessageShown = false;

    public TreasureThingy(float x, float y) : base(0, 0)
    {
        X = x;
        Y = y;
        _spriteMap = new Spritemap<string>("assets/gfx/enemies/treasurethingy.png", 40, 40);
        _spriteMap.Add("main", new int[] {0,1,2,3,4,5,6,7,8,9,10}, new float[] {17, 17});
        _spriteMap.Play("main", true);
        // The 40x40 box shifted by -20 each way sits with the sprite's centred origin.
        SetHitbox(40, 40, Global.Type.DOOR);
        Collider.X = -20;
        Collider.Y = -20;
        _spriteMap.CenterOrigin();
        Graphic = _spriteMap;
        Layer = 0;
    }

    public override void Update()
    {
        base.Update();
        var treasureCollide = Collider.Collide((int)X, (int)Y, new[] {Global.Type.PLAYER});
        if (treasureCollide != null)
        {

            Global.HasTreasure = true;
            Global.Score += 10000;
            Utility.SoundManager.PlayRequestedSound("_loudKeyDrop", 2f);
            Global.WriteWord(170, 170, "FLY UP and OUT! GO!", Color.FromBytes(255, 255, 0), 1, -10, Scene, 300, 12);
            
            Destroy();
        }
        // The flag limits the message to one showing, and since the check doesn't depend on
        // contact it appears on the very first update.
        if (!isRichMessageShown)
        {
            isRichMessageShown = true;
            Global.WriteWord(300, 400, "You're Rich", Color.FromBytes(255, 255, 0), 1, -10, Scene, 300, 12);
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
