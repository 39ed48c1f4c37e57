/*
 * One falling leaf for the tree-click effect. It shows one of six frames chosen at random and
 * keeps a camera-relative offset that falls 0.2–0.5 px per frame and sways sideways by the sine of
 * a random value. It removes itself after 200 frames.
 */
using System;
using Otter;

namespace CyreNex.entities
{
    class Leaves : Entity
    {
        Spritemap<string> _spriteMap;
        int _deathTimer = 200;
        
        /// <summary>
        /// The screen-relative start is random between 570 and 650, so the constructor's x applies
        /// only until the first update.
        /// </summary>
        float _x = Rand.Float(570, 650);
        float _y = 70;
        double variance = 1;
        
        public Leaves(float x, float y) : base()
        {
            X = x;
            Y = y;
           
            _spriteMap = new Spritemap<string>("assets/gfx/entities/leaves.png", 20,20);
            _spriteMap.Add("main1", new[] { 0}, 3, 3);
            _spriteMap.Add("main2", new[] { 1}, 3, 3);
            _spriteMap.Add("main3", new[] { 2}, 3, 3);
            _spriteMap.Add("main4", new[] { 3}, 3, 3);
            _spriteMap.Add("main5", new[] { 4}, 3, 3);
            _spriteMap.Add("main6", new[] { 5}, 3, 3);
            string anim = "main" + (Rand.Int(1, 7));
            _spriteMap.Play(anim);
            Graphic = _spriteMap;
            
            Layer = -3;
        }

        public override void Update()
        {
            base.Update();

            X = Scene.CameraX  + _x;
            Y = Scene.CameraY  + _y;

            _y += Rand.Float(0.2f, 0.5f);
            // The sine uses the value rolled on the previous frame, so each sideways step lies
            // between -1 and 1 px.
            _x += (float) Math.Sin(variance);
            variance = Rand.Float(1, 100);
            
            
            if (_deathTimer <= 0)
                RemoveSelf();

            if (_deathTimer > 0)
                _deathTimer--;
        }
    }
    
}
