using Otter;
using System;

namespace CyreNex
{
    //This is a column for the sap bar. It updates the area of the bar right of where the sap bar is so only completed column shows.
    public class ClickerWall : Entity
    {
        public ClickerWall(float x, float y) : base()
        {
            SetHitbox(200, 960, Global.Type.SOLID);
            AddGraphic(Image.CreateRectangle(200, 960, Color.Black));
            AddGraphic(Image.CreateRectangle(2, 960, Color.White));

            Layer = 0;

        }
        public override void Update()
        {
            base.Update();
            // Pinned 520 pixels right of the camera's left edge every frame, so it covers the bar
            // past that point wherever the camera scrolls.
            X = Scene.CameraX + 520;
            Y = Scene.CameraY;
        }
    }
}
