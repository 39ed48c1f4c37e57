/*
 * Implements the machine the player drops with the mouse. A machine that has not been clicked
 * follows the mouse X at Y 32. A left or right click makes it fall 15 px per frame until its
 * hitbox touches the floor or another machine, and then it plays dying. On dying frame index 2 it
 * becomes dead: it drops its tall detection box, spawns the next SlotMachine, scatters coins and
 * counts the drop. If it landed on something tagged COLLIDE_WITH_PC, it sets
 * Global.GaveHimHisMoney, moves that entity and adds the transition. The detection box is what
 * IntroCharacter senses in order to dodge.
 */
using LOoSE_sLOTS.UI;
using LOoSE_sLOTS.Utilities;
using Otter;
using TiledSharp;
using LOoSE_sLOTS.objects;

namespace LOoSE_sLOTS.entities {
    internal class SlotMachine : Entity {

        private Spritemap<string> _spriteMap;
        
        private bool isFirstClick;
        private bool isSecondClick;
        /// <summary>
        /// 20 wide and 400 tall; with the same offsets as the hitbox it reaches from 20 px above
        /// the machine down through the area beneath it, tagged SLOT_MACHINES.
        /// </summary>
        public Collider detectionBox = new BoxCollider(20, 20 * 20, Global.SLOT_MACHINES);

        /// <summary>
        /// Static, so setting it on one machine sets it for all of them.
        /// </summary>
        public static bool IsDead;

        public SlotMachine(float x, float y) : base() {
            // ReSharper disable once RedundantAssignment
            X = x;
            // ReSharper disable once RedundantAssignment
            Y = y;


            X = x;
            Y = y;
            SetHitbox(20, 40, Global.SLOT_MACHINE);

            detectionBox.Entity = this;
            AddCollider(detectionBox);

            Collider.X = -10;
            Collider.Y = -20;

            detectionBox.X = -10;
            detectionBox.Y = -20;
            
            _spriteMap = new Spritemap<string>("assets/gfx/entities/SlotMachine.png", 50, 50);
            _spriteMap.Add("dead", new [] {5}, new []{7f, 7f});
            _spriteMap.Add("on", new [] {0, 1}, new []{7f, 7f});
            _spriteMap.Add("dying", new [] {2, 3, 4}, new []{3f, 3f});
            
            _spriteMap.Play("on");
            _spriteMap.CenterOrigin();
            Graphic = _spriteMap;

            Layer = Rand.Int(0, 2);
            
            SoundManager.PlayRequestedSound(RandomStart());
        }
        
        public override void Update() {
            base.Update();
            // Hovering state: nothing clicked yet, so the machine tracks the mouse at a fixed
            // height.
            if (!isFirstClick && !isSecondClick) {
                X = Global.GAME.Scene.MouseX;
                Y = 32;
            }else if (isFirstClick && !AmICollidingWithFloor(Collider)) Y += 15f; 
            else if (isFirstClick && AmICollidingWithFloor(Collider)) {
                isFirstClick = false;
                Shared.ChangeAnimTo("dying", _spriteMap);
                isSecondClick = true;
            } else if (isSecondClick) {
                X += 0;
                Y += 0;
            }

            // After this block switches to dead, the animation is no longer dying, so it runs once
            // per machine.
            if (_spriteMap.CurrentAnim == "dying" && _spriteMap.CurrentFrameIndex == 2) {
                Shared.ChangeAnimTo("dead", _spriteMap);

                Collider.X = -10;
                Collider.Y = 0;
                Collider.Width = 20;
                Collider.Height = 20;

                IsDead = true;
                // ReSharper disable once IdentifierTypo
                RemoveCollider(detectionBox);
                // Added at (0, 0); from its next Update it follows the mouse, so a fresh machine
                // is always ready to drop.
                Global.GAME.Scene.Add(new SlotMachine(0, 0));
                
                for (int i = 0; i < 10; i++) {
                    Global.GAME.Scene.Add(new Coin(X, Y, Y + 12));
                }

                SoundManager.PlayRequestedSound("_smash", 0.5f);
                Global.NumberOfSlotMachinesDropped++;

                // Tests this machine's own colliders at X,Y against COLLIDE_WITH_PC, the tag of
                // the intro character's hitbox.
                var character = Collide(X, Y, Global.COLLIDE_WITH_PC);
                if (character != null) {
                    Global.GaveHimHisMoney = true;
                    character.Entity.X = 360;
                    character.Entity.Y = 240;
                    Global.GAME.Scene.Add(new TransistionDown(0, 0));
                    SoundManager.PlayRequestedSound("_longerCreepyVibe");
                }
            }

            var controller = Global.PlayerSession.Controller;
            // A click counts only while the machine has not landed; a click while it is falling
            // changes nothing.
            if (!isSecondClick && (controller.Button("LeftMouseClick").Pressed || controller.Button("RightMouseClick").Pressed)) {
                if (!isFirstClick) isFirstClick = true;
            }
        }
        
        private string RandomStart() {
            switch(Rand.Int(1, 3)) {
                case 1: return "_bleep";
                case 2: return "_bleepTwo";
            }
            return "_bleep";
        }
        
        public bool AmICollidingWithFloor(Collider c) {
            var machine = c.Collide(X, Y, Global.SLOT_MACHINE);
            var floor = c.Collide(X, Y, Global.COLLIDABLE);
            if (floor != null || machine != null) return true;
            return false;
        }
        
        public void Destroy() {
            RemoveSelf();
        }

        public override void Render() {
            base.Render();
        }
    }
}
