/*
 * Runs the intro character: static state (talking flag, position, spritemap, dodge flag) is shared
 * between the per-frame Update and the static LetsChat coroutine. Once Timer passes 100, Update
 * starts LetsChat. The coroutine switches between talking steps, where isTalking freezes movement
 * and speech text is written above the character, and walking steps, where Update forces a slow
 * leftward walk. Pressing X sets Global.SkipIntro, which turns every remaining coroutine step into
 * a no-op and triggers a one-time teleport in Update. At the end of the coroutine, or on skip,
 * dodging begins: the character runs sideways away from hovering slot machines and wraps around
 * the screen edges. Movement stops for good once Global.GaveHimHisMoney is set.
 */
using System;
using System.Collections;
using LOoSE_sLOTS.Utilities;
using Otter;
using TiledSharp;
using LOoSE_sLOTS.UI;

namespace LOoSE_sLOTS.entities {
    internal class IntroCharacter : Entity {
        /// <summary>
        /// Set in the constructor, so the first Update builds the spritemap a second time;
        /// LoadCorrectSpritemap clears it again.
        /// </summary>
        private bool isSpritemapChanged;

        /// <summary>
        /// Static so the static coroutine can toggle it; while it is true Update freezes movement,
        /// and it starts true.
        /// </summary>
        private static bool isTalking = true;

        /// <summary>
        /// Copied from X,Y on every Update so the static LetsChat can place speech text over the
        /// character's current position.
        /// </summary>
        public static float IntroX = 0, IntroY = 0;
        /// <summary>
        /// Speech text is drawn this far left of and above the character: at (300, 380) the text
        /// lands at (250, 345), and its white copy lands 2 px further up and left.
        /// </summary>
        private static int _yo = 35, _xo = 50;

        private BasicMovement movement;
        /// <summary>
        /// Leftward walk speed given to the axis while not talking.
        /// </summary>
        private float _forcedSpeed;
        /// <summary>
        /// Base dodge speed; it is multiplied by 8 (16) inside a detection column and by 12 (24)
        /// when fleeing a nearby hovering machine.
        /// </summary>
        private float _forcedDodgeSpeed;

        /// <summary>
        /// One-shot guard so LetsChat is started once.
        /// </summary>
        private bool isLetsChat;

        /// <summary>
        /// One-shot guard for the skip setup in Update.
        /// </summary>
        private bool one = false;

        /// <summary>
        /// Static so LetsChat can change animations; LoadCorrectSpritemap replaces it, and every
        /// instance shares it.
        /// </summary>
        private static Spritemap<string> _spriteMap;

        /// <summary>
        /// Public static flag turned on by the skip path or at the end of LetsChat; it enables the
        /// dodge logic in Update.
        /// </summary>
        public static bool IsDodging;
        
        private float closestDistanceItem;
        /// <summary>
        /// Last slot machine found within 150 px by GetClosestEntity; null tells Update to stop and
        /// pick a new escape direction.
        /// </summary>
        private Entity closestItem;
        /// <summary>
        /// 0 means flee left; any other value means flee right.
        /// </summary>
        private int escapePath = 0;

        /// <summary>
        /// Makes the random "hey" sound play once per dodge; it is reset when no machine is near.
        /// </summary>
        private bool sayHey = false;

        public IntroCharacter(float x, float y) : base() {
            isSpritemapChanged = true;

            movement = new BasicMovement(400f, 400f, 400f);
            _forcedSpeed = 0.5f;
            _forcedDodgeSpeed = 2.0f;
            isLetsChat = true;
            X = x;
            Y = y;
            // A 9x20 box shifted mostly above the origin; its COLLIDE_WITH_PC tag is what a
            // landing SlotMachine looks for.
            SetHitbox(9, 20, Global.COLLIDE_WITH_PC);
            Collider.X = -5;
            Collider.Y = -16;
            var axis = Axis.CreateWASD();
            movement.Axis = axis;
            movement.Collider = Collider;
            // BasicMovement stops the character against anything tagged COLLIDABLE.
            movement.AddCollision(Global.COLLIDABLE);
            AddComponents(axis, movement);

            // Must run before CenterOrigin, because the static spritemap is created here.
            LoadCorrectSpritemap();
            _spriteMap.CenterOrigin();
            // ReSharper disable once IdentifierTypo
            closestDistanceItem = 150f;
        }

        /// <summary>
        /// One-shot flag so the skip hint is written on the first Update only.
        /// </summary>
        private bool canonlywritethisstupidthinginanupdate;
        
        public override void Update() {
            base.Update();
            
            IntroX = X;
            IntroY = Y;
            
            if (!canonlywritethisstupidthinginanupdate) {
                canonlywritethisstupidthinginanupdate = true;
                // Blue text with a grey copy offset by one pixel, which gives a shadowed hint.
                Global.WriteWord(20, 464, "To Skip Intro Press X", Color.Blue, 1, 1,
                        Global.GAME.Scene, 0, 6);
                Global.WriteWord(19, 465, "To Skip Intro Press X", Color.Grey, 1, 1,
                        Global.GAME.Scene, 0, 6);
            }

            var controller = Global.PlayerSession.Controller;
            if (controller.Button("R").Down) {
            }

            if (controller.Button("E").Pressed) {
            }
            
            // SkipIntro only goes from false to true; the skip block below and every step of
            // LetsChat read it.
            if (controller.Button("X").Pressed && !Global.SkipIntro) {
                Global.SkipIntro = true;
            }

            if (isSpritemapChanged) {
                LoadCorrectSpritemap();
            }

            // Set when a dropped machine lands on this character; from then on it stays frozen and
            // none of the logic below runs.
            if (Global.GaveHimHisMoney) {
                movement.Freeze = true;
            } else {
                if (!isTalking) {
                    movement.Freeze = false;
                    // ForceState overrides the WASD input, so the character walks left on its own.
                    movement.Axis.ForceState(-_forcedSpeed, 0);
                } else {
                    movement.Freeze = true;
                }

                // Runs on the game's coroutine runner, with the current scene passed in for the
                // text.
                if (Timer > 100 && isLetsChat) {
                    isLetsChat = false;
                    Global.GAME.Coroutine.Start(LetsChat(Global.GAME.Scene));
                }

                // The one-time skip: it teleports to (350, 380), sets isTalking so the walk branch
                // stays frozen, starts dodging, destroys every Numbers entity and writes the
                // banner that LetsChat would otherwise write at its end.
                if (Global.SkipIntro) {
                    if (!one) {
                        one = true;
                        X = 350;
                        Y = 380;
                        isTalking = true;

                        IsDodging = true;
                        
                        var numbersEntities = GetEntities<Numbers>();
                        foreach (var numbers in numbersEntities) {
                            numbers.Destroy();
                        }

                        Global.WriteWord(300, 10, "Give him the money!", Color.Gold, 2f, 1,
                                Global.GAME.Scene, 0, 15);
                        Global.WriteWord(298, 8, "Give him the money!", Color.White, 2f, 1,
                                Global.GAME.Scene, 0, 15);
                    }

                }

                if (IsDodging) {
                    // The character is inside some machine's tall detection column but not yet
                    // under its body. It runs sideways at 8 times the dodge speed, in the
                    // direction chosen by escapePath.
                    if (AmICollidingWithDetection(Collider)) {
                        // Under the machine body the character keeps its last state; it only runs
                        // while it is in the column but clear of the body.
                        if (!AmICollidingWithSlotMachines(Collider)) {
                            movement.Freeze = false;
                            if (!sayHey) {
                                sayHey = true;
                                SoundManager.PlayRequestedSound(RandomHey());
                            }
                            if (escapePath == 0) {
                                Shared.ChangeAnimTo("walkLeft", _spriteMap);
                                _spriteMap.FlippedX = false;
                                movement.Axis.ForceState(-_forcedDodgeSpeed * 8, 0);
                            } else {
                                Shared.ChangeAnimTo("walkLeft", _spriteMap);
                                _spriteMap.FlippedX = true;
                                movement.Axis.ForceState(_forcedDodgeSpeed * 8, 0);
                            }
                        }
                    } else {
                        // Outside every detection column it looks for a hovering machine; when
                        // none is close, it stands facing front, rolls a new escape direction and
                        // re-arms the "hey" sound.
                        GetClosestEntity();
                        if (closestItem == null) {
                            movement.Freeze = true;
                            Shared.ChangeAnimTo("standFront", _spriteMap);
                            _spriteMap.FlippedX = false;
                            escapePath = GetNewEscapePath();
                            sayHey = false;
                        }
                    }

                    // Wraps around the play area: going past -4 on the left brings it back at 711,
                    // and past 471 at the bottom brings it back at -4.
                    var margin = 4;
                    if (X < -margin) X = 711;
                    else if (X > 711) X = -margin;

                    if (Y < -margin) Y = 471;
                    else if (Y > 471) Y = -margin;
                }
            }
        }

        /// <summary>
        /// Rand.Int(0, 2); Update treats 0 as left and anything else as right.
        /// </summary>
        public int GetNewEscapePath() {
            return Rand.Int(0, 2);
        }

        /// <summary>
        /// True when the collider overlaps a SLOT_MACHINES collider, the tall detection box that
        /// each SlotMachine carries.
        /// </summary>
        public bool AmICollidingWithDetection(Collider c) {
            var box = c.Collide(X, Y, Global.SLOT_MACHINES);
            if (box != null) return true;
            return false;
        }

        /// <summary>
        /// True when the collider overlaps a SLOT_MACHINE hitbox, the body of a machine.
        /// </summary>
        public bool AmICollidingWithSlotMachines(Collider c) {
            var box = c.Collide(X, Y, Global.SLOT_MACHINE);
            if (box != null) return true;
            return false;
        }

        /// <summary>
        /// Only machines above Y 100 count, which is the hovering height where SlotMachine sits
        /// before it drops. A machine at X 400 with the character at X 300 is 100 px away, within
        /// 150, so the character flees at 24 px per step unless it is already under a body. A
        /// hovering machine beyond 150 px sets closestItem to null; machines lower down leave it
        /// unchanged.
        /// </summary>
        public void GetClosestEntity() {
            var slotMachines = GetEntities<SlotMachine>();
            foreach (var entity in slotMachines) {
                var x = entity.X - X;
                if (entity.Y < 100) {
                    if (Math.Abs(x) <= 150) {
                        closestDistanceItem = Math.Abs(x);
                        closestItem = entity;
                        if (!AmICollidingWithSlotMachines(Collider)) {
                            movement.Freeze = false;
                            if (escapePath == 0) movement.Axis.ForceState(-_forcedDodgeSpeed * 12, 0);
                            else movement.Axis.ForceState(_forcedDodgeSpeed * 12, 0);
                        }
                    } else closestItem = null;
                }
            }
        }

        /// <summary>
        /// Each step is guarded by SkipIntro, so pressing X turns the remaining steps into no-ops.
        /// Talking steps set isTalking (which freezes movement), write gold text with a white copy
        /// offset 2 px, play a sound and wait. Walking steps clear isTalking and wait while Update
        /// walks the character left. From the "Hi" step on, isTalking stays true, so the character
        /// stands still through the rest of the speech.
        /// </summary>
        public static IEnumerator LetsChat(Scene scene) {
            if (!Global.SkipIntro) {
                isTalking = true;
                Shared.ChangeAnimTo("talk", _spriteMap);
                // IntroX and IntroY are read when the step runs, so each line appears over
                // wherever the character has walked to.
                Global.WriteWord(IntroX - _xo, IntroY - _yo, "Hey", Color.Gold, 2f, 1,
                        scene, 50, 15);
                Global.WriteWord(IntroX - _xo - 2, IntroY - _yo - 2, "Hey", Color.White, 2f, 1,
                        scene, 50, 15);
                SoundManager.PlayRequestedSound("_hey");
                yield return Coroutine.Instance.WaitForFrames(50);
            }

            if (!Global.SkipIntro) {
                isTalking = false;
                Shared.ChangeAnimTo("walkLeft", _spriteMap);
                yield return Coroutine.Instance.WaitForFrames(60);
            }

            if (!Global.SkipIntro) {
                isTalking = true;
                Shared.ChangeAnimTo("talk", _spriteMap);
                Global.WriteWord(IntroX - _xo, IntroY - _yo, "Hey", Color.Gold, 2f, 1,
                        scene, 50, 15);
                Global.WriteWord(IntroX - _xo - 2, IntroY - _yo - 2, "Hey", Color.White, 2f, 1,
                        scene, 50, 15);
                SoundManager.PlayRequestedSound("_hey2");
                yield return Coroutine.Instance.WaitForFrames(50);
            }

            if (!Global.SkipIntro) {
                isTalking = false;
                Shared.ChangeAnimTo("walkLeft", _spriteMap);
                yield return Coroutine.Instance.WaitForFrames(50);
            }

            if (!Global.SkipIntro) {
                isTalking = true;
                Shared.ChangeAnimTo("talk", _spriteMap);
                // This longer line is shifted a further 50 px left.
                Global.WriteWord(IntroX - _xo - 50, IntroY - _yo, "Where's the game?", Color.Gold, 2f, 1,
                        scene, 80, 15);
                Global.WriteWord(IntroX - _xo - 50 - 2, IntroY - _yo - 2, "Where's the game?", Color.White, 2f, 1,
                        scene, 80, 15);
                SoundManager.PlayRequestedSound("_wheresTheGame");
                yield return Coroutine.Instance.WaitForFrames(80);
            }

            if (!Global.SkipIntro) {
                isTalking = false;
                Shared.ChangeAnimTo("walkLeft", _spriteMap);
                yield return Coroutine.Instance.WaitForFrames(40);
            }

            if (!Global.SkipIntro) {
                isTalking = true;
                Shared.ChangeAnimTo("talk", _spriteMap);
                Global.WriteWord(IntroX - _xo, IntroY - _yo, "Hey", Color.Gold, 2f, 1,
                        scene, 40, 15);
                Global.WriteWord(IntroX - _xo - 2, IntroY - _yo - 2, "Hey", Color.White, 2f, 1,
                        scene, 40, 15);
                SoundManager.PlayRequestedSound("_hey3");
                yield return Coroutine.Instance.WaitForFrames(40);
            }

            if (!Global.SkipIntro) {
                isTalking = false;
                Shared.ChangeAnimTo("walkLeft", _spriteMap);
                yield return Coroutine.Instance.WaitForFrames(60);
            }

            if (!Global.SkipIntro) {
                isTalking = true;
                Shared.ChangeAnimTo("talk", _spriteMap);
                Global.WriteWord(IntroX - _xo, IntroY - _yo, "oh", Color.Gold, 2f, 1,
                        scene, 30, 15);
                Global.WriteWord(IntroX - _xo - 2, IntroY - _yo - 2, "oh", Color.White, 2f, 1,
                        scene, 30, 15);
                SoundManager.PlayRequestedSound("_oh");
                yield return Coroutine.Instance.WaitForFrames(30);
            }

            if (!Global.SkipIntro) {
                isTalking = false;
                Shared.ChangeAnimTo("walkLeft", _spriteMap);
                yield return Coroutine.Instance.WaitForFrames(50);
            }

            if (!Global.SkipIntro) {
                isTalking = true;
                Shared.ChangeAnimTo("talk", _spriteMap);
                Global.WriteWord(IntroX - _xo, IntroY - _yo, "Hi", Color.Gold, 2f, 1,
                        scene, 30, 15);
                Global.WriteWord(IntroX - _xo - 2, IntroY - _yo - 2, "Hi", Color.White, 2f, 1,
                        scene, 30, 15);
                SoundManager.PlayRequestedSound("_hi");
                yield return Coroutine.Instance.WaitForFrames(30);
            }

            if (!Global.SkipIntro) {
                Shared.ChangeAnimTo("standFront", _spriteMap);
                yield return Coroutine.Instance.WaitForFrames(70);
            }

            if (!Global.SkipIntro) {
                Shared.ChangeAnimTo("talk", _spriteMap);
                Global.WriteWord(IntroX - _xo, IntroY - _yo, "Well, I did this...", Color.Gold, 2f, 1,
                        scene, 100, 15);
                Global.WriteWord(IntroX - _xo - 2, IntroY - _yo - 2, "Well, I did this...", Color.White, 2f, 1,
                        scene, 100, 15);
                SoundManager.PlayRequestedSound("_wellIDidThis");
                yield return Coroutine.Instance.WaitForFrames(100);
            }

            if (!Global.SkipIntro) {
                Shared.ChangeAnimTo("standFront", _spriteMap);
                yield return Coroutine.Instance.WaitForFrames(80);
            }

            if (!Global.SkipIntro) {
                Shared.ChangeAnimTo("talk", _spriteMap);
                Global.WriteWord(IntroX - _xo, IntroY - _yo, "and, and do you know what I want?", Color.Gold, 2f, 1,
                        scene, 130, 15);
                Global.WriteWord(IntroX - _xo - 2, IntroY - _yo - 2, "and, and do you know what I want?", Color.White,
                        2f, 1,
                        scene, 130, 15);
                SoundManager.PlayRequestedSound("_andAndDoYouKnowWhatIWant");
                yield return Coroutine.Instance.WaitForFrames(130);
            }

            if (!Global.SkipIntro) {
                Shared.ChangeAnimTo("standFront", _spriteMap);
                yield return Coroutine.Instance.WaitForFrames(100);
            }

            if (!Global.SkipIntro) {
                Shared.ChangeAnimTo("talk", _spriteMap);
                Global.WriteWord(IntroX - _xo, IntroY - _yo, "to get paid.", Color.Gold, 2f, 1,
                        scene, 150, 15);
                Global.WriteWord(IntroX - _xo - 2, IntroY - _yo - 2, "to get paid.", Color.White, 2f, 1,
                        scene, 150, 15);
                SoundManager.PlayRequestedSound("_toGetPaid");
                yield return Coroutine.Instance.WaitForFrames(100);
            }

            if (!Global.SkipIntro) {
                Shared.ChangeAnimTo("standFront", _spriteMap);
                yield return Coroutine.Instance.WaitForFrames(100);
            }

            if (!Global.SkipIntro) {
                Shared.ChangeAnimTo("talk", _spriteMap);
                Global.WriteWord(IntroX - _xo, IntroY - _yo, "give ME money", Color.Gold, 2f, 1,
                        scene, 150, 15);
                Global.WriteWord(IntroX - _xo - 2, IntroY - _yo - 2, "give ME money", Color.White, 2f, 1,
                        scene, 150, 15);
                SoundManager.PlayRequestedSound("_giveMeMoney");
                yield return Coroutine.Instance.WaitForFrames(80);
            }

            if (!Global.SkipIntro) {
                Shared.ChangeAnimTo("standFront", _spriteMap);
                yield return Coroutine.Instance.WaitForFrames(80);
            }

            if (!Global.SkipIntro) {
                Shared.ChangeAnimTo("standFrontOpen", _spriteMap);
                Global.WriteWord(IntroX - _xo - 30, IntroY - _yo, "NOWWWWWWWWWWWWWWWWWWWWWWWWWWWWWW!!!!!!!!!", Color.Gold,
                        2f, 1,
                        scene, 200, 15);
                Global.WriteWord(IntroX - _xo - 30 - 2, IntroY - _yo - 2, "NOWWWWWWWWWWWWWWWWWWWWWWWWWWWWWW!!!!!!!!!",
                        Color.White, 2f, 1,
                        scene, 200, 15);
                SoundManager.PlayRequestedSound("_now");
                yield return Coroutine.Instance.WaitForFrames(200);
            }

            // The final banner is written at a fixed spot near the top of the screen, the same
            // spot the skip path uses.
            if (!Global.SkipIntro) {
                Shared.ChangeAnimTo("standFront", _spriteMap);
                yield return Coroutine.Instance.WaitForFrames(100);

                Global.WriteWord(300, 10, "Give him the money!", Color.Gold, 2f, 1,
                        scene, 0, 15);
                Global.WriteWord(298, 8, "Give him the money!", Color.White, 2f, 1,
                        scene, 0, 15);
            }
            
            // Not guarded, so both a finished intro and a skipped one end with the money request
            // and dodging enabled.
            Global.GiveHimTheMoney = true;
            IsDodging = true;
        }

        /// <summary>
        /// Rand.Int(1, 5): cases 1 to 4 choose among four hey sounds, and any other value falls
        /// back to the first.
        /// </summary>
        private string RandomHey() {
            switch(Rand.Int(1, 5)) {
                case 1: return "_hey";
                case 2: return "_hey2";
                case 3: return "_hey3";
                case 4: return "_hey4";
                default: return "_hey";
            }
        }
        
        /// <summary>
        /// Clears the old spritemap, builds a new one from the player sheet, starts walkLeft
        /// unflipped and makes it the Graphic. Because the field is static, the coroutine also
        /// switches to the new object.
        /// </summary>
        public void LoadCorrectSpritemap() {
            isSpritemapChanged = false;

            if (_spriteMap != null) {
                _spriteMap.Clear();
            }

            _spriteMap = null;

            _spriteMap = new Spritemap<string>("assets/gfx/entities/player.png",
                    50, 50);
            AddNewSprites();

            _spriteMap.Update();
            _spriteMap.CenterOrigin();
            _spriteMap.Play("walkLeft");

            _spriteMap.FlippedX = false;

            Graphic = _spriteMap;
        }

        public void AddNewSprites() {
            // Used only for standLeft.
            float speed = 6;
            _spriteMap.Add("standLeft", new[] {0},
                    new[] {speed, speed});

            _spriteMap.Add("walkLeft", new[] {0, 1},
                    new[] {9f, 9f});

            _spriteMap.Add("talk", new[] {2, 3}, new[] {12f, 12f});

            _spriteMap.Add("standFront", new[] {2}, new[] {12f, 12f});

            _spriteMap.Add("standFrontOpen", new[] {3}, new[] {12f, 12f});
            
            // Plays frames in a scrambled order.
            _spriteMap.Add("death", new[] {1, 5, 1, 7, 2, 0, 3, 5, 1, 6, 7}, new[] {16f, 16f});
        }

        public override void Render() {
            base.Render();
        }

        public void Destroy() {
            RemoveSelf();
        }
    }
}
