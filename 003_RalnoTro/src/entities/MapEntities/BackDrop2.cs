/*
 * Shows the cave map image as a static backdrop: one 720x480 frame looped as a single-frame
 * animation, placed at the given position on layer 1, with no collider.
 */
using Otter;
using TiledSharp;

namespace RalnoTro.entities.MapEntities;

public class BackDrop2 : Entity
{
    private Spritemap<string> _spriteMap;

    public BackDrop2(float x, float y) : base(0, 0)
    {
        X = x;
        Y = y;
        _spriteMap = new Spritemap<string>("assets/gfx/maps/Cave.png", 720, 480);
        _spriteMap.Add("main", new int[] { 0 }, new float[] { 1, 1 });
        
        Graphic = _spriteMap;
        _spriteMap.Play("main", true);

        Layer = 1;
    }

    public override void Update()
    {
        base.Update();
    }



}
