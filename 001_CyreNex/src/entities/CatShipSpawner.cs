/*
 * Enemy ship that counts down, plays a beam-down animation and, on its last frame, may drop a
 * BlueCat beside itself. Sap explosions take off health, which is shown as a number beside the
 * ship. At zero health a death animation plays; its last frame awards 50 points, decrements
 * Global.NumberOfShips (which Outside checks for the win) and shortens the shared spawn interval
 * before the ship removes itself.
 */
using Otter;
using CyreNex.Utilities;
using static CyreNex.Global;

namespace CyreNex.entities
{
    class CatShipSpawner : Entity
    {
        Spritemap<string> _spriteMap;
        /// <summary>
        /// Seeded from the shared SpawnCatTimer, which each ship death re-rolls from a shrinking
        /// range.
        /// </summary>
        private int _spawnCatTimer;

        Text text;
        Text backgroundText;
        /// <summary>
        /// A hit counts only while this is true, and each counted hit sets it false.
        /// </summary>
        public bool once = true;
        int health = 4;
        public CatShipSpawner(float x, float y) : base()
        {
            X = x;
            Y = y;
            SetHitbox(50,50,new int[] {(int) Global.Type.CATSHIPSPAWNER});
            _spriteMap = new Spritemap<string>("assets/gfx/entities/CatShipSpawners.png", 50, 50);
            _spriteMap.Add("idle", new[] { 0,1,0,2}, 7, 7);
            _spriteMap.Add("spawnCat", new[] { 6,7,8,9,10,11}, 5,5);
            _spriteMap.Add("death", new[] { 0,6,1,11,2,1,0,6,11}, 1, 1);
  
            _spriteMap.Play("idle");

            Graphic = _spriteMap;
            
            _spawnCatTimer = SpawnCatTimer;
            
            // Only backgroundText is attached; it shows the current health 20 px left of the ship.
            backgroundText = new Text(health.ToString(), 12);
            text = new Text(health.ToString(), 12);
            
            
            AddGraphic(backgroundText, -20, 0);

            Layer = 1;


        }
        
        
        public override void Update()
        {
            base.Update();

            // A dying ship keeps its death animation.
            if (_spawnCatTimer <= 0 && _spriteMap.CurrentAnim != "death")
            {
                ChangeAnimTo("spawnCat");
            }
          
                
                
                
            if (_spawnCatTimer > 0)
                _spawnCatTimer--;

            // Index 5 is the last of spawnCat's six frames; switching back to idle at once keeps
            // this from running again on the same pass.
            if (_spriteMap.CurrentAnim == "spawnCat" && _spriteMap.CurrentFrameIndex == 5)
            {
                SoundManager.PlayRequestedSound("_beamDown");
                int chance = Rand.Int(1, 3);

                // Only a roll of 1 spawns a cat, offset 20 px from the ship's position.
                if(chance == 1)
                    Scene.Add(new BlueCat(X + 20, Y + 20));

                _spawnCatTimer = SpawnCatTimer;
                ChangeAnimTo("idle");
            }

            Collider c = Collider.Collide((int) X, (int) Y, new[] {(int) Global.Type.SAPPEXPLOSION});
            
            if (c != null && once)
            {
                once = false;
                
                health--;

                if (health <= 0)
                {
                    _spriteMap.Play("death");
                }
                else
                {
                    int randomSound = Rand.Int(1, 5);
                    if(randomSound == 1)
                        SoundManager.PlayRequestedSound("_girlHaHaa");
                    if(randomSound == 2)
                        SoundManager.PlayRequestedSound("_girlHaHaHaa");
                    if(randomSound == 3)
                        SoundManager.PlayRequestedSound("_girlHaHaHaHaa");
                    if(randomSound == 4)
                        SoundManager.PlayRequestedSound("_girlTakeThat");

                    // The old text is removed before a fresh one with the new health is attached,
                    // so only one number shows.
                    RemoveGraphic(backgroundText);
                    backgroundText = new Text(health.ToString(), 12);
                    AddGraphic(backgroundText, -20, 0);
                }

            }

            // Index 8 is the last of the death animation's nine frames. Both bounds drop by 40 per
            // ship destroyed, so a range of 200–300 becomes 160–260 and later spawns come sooner.
            if (_spriteMap.CurrentAnim == "death" && _spriteMap.CurrentFrameIndex == 8)
            {
                SoundManager.PlayRequestedSound("_girlHaHaHaHaHaHaHaHaHa");
                SpawnCatTimerMin -= 40;
                SpawnCatTimerMax -= 40;
                SpawnCatTimer = Rand.Int(SpawnCatTimerMin, SpawnCatTimerMax);
                Global.score += 50;
                NumberOfShips -= 1;
                RemoveSelf();
            }
            
        }

        public void ChangeAnimTo(string desiredAnimation)
        {
            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation);
        }
    }
}
