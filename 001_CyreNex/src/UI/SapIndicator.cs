using Otter;

namespace CyreNex.UI
{
    /// <summary>
    /// Sap bar under the tree. It fills with the sap collected, in ten steps; a full bar turns
    /// its sap into one sap bomb and starts again from empty.
    /// </summary>
    class SapIndicator : Entity
    {
        // Sap held by a full bar: ten clicks at the starting Increaser of 100, and half as many
        // once a spent bomb has doubled it.
        public const int SapBarFull = 1000;

        private Spritemap<string> _spriteMap;

        private float startingPositionX = 0;
        private float startingPositionY = 0;

        public SapIndicator(float x, float y)
        {
            X = x;
            Y = y;

            startingPositionX = x;
            startingPositionY = y;

            // Frame n shows n filled columns of the 100x10 bar, from "0" (empty) to "9"; a full bar
            // has become a bomb before the frame is picked.
            _spriteMap = new Spritemap<string>(Assets.SAPINDICATOR, 100, 10);
            for (int i = 0; i < 10; i++)
                _spriteMap.Add(i.ToString(), new int[] { i });
            _spriteMap.Play("0", true);
            Graphic = _spriteMap;

            Layer = -2;
        }

        public override void Update()
        {
            base.Update();
            X = Scene.CameraX + startingPositionX;
            Y = Scene.CameraY + startingPositionY;

            FillBar();

            ChangeAnimTo((Global.SapCollected * 10 / SapBarFull).ToString());
        }

        /// <summary>
        /// Each full bar of collected sap becomes one bomb.
        /// </summary>
        public static void FillBar()
        {
            while (Global.SapCollected >= SapBarFull)
            {
                Global.SapCollected -= SapBarFull;
                Global.SapBombs++;
            }
        }

        public void ChangeAnimTo(string desiredAnimation)
        {
            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation, true);
        }
    }
}
