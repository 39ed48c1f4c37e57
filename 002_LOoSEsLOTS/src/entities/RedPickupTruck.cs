/*
 * Runs the intro cutscene before the casino: a truck drives right each frame while a coroutine
 * shows spoken lines with sounds, stops and restarts the truck, and finally sets the static isGone
 * flag. Update reacts to that flag by clearing Numbers entities and prompting for a click or
 * Start, which loads the Casino scene. Pressing X sets Global.SkipCasinoIntro, which makes Update
 * load the Casino at once and makes the coroutine skip any step it has not reached.
 */
using LOoSE_sLOTS.Scenes;
using LOoSE_sLOTS.UI;
using LOoSE_sLOTS.Utilities;
using Otter;
using System;
using System.Collections.Generic;

using System.Collections;

namespace LOoSE_sLOTS.entities
{
    class RedPickupTruck : Entity
    {
        Spritemap<string> _spriteMap;
        bool pickup = false;
        /// <summary>
        /// Static fields keep their values across scenes. isGone is reset once it has been
        /// consumed, and speed, left at 3 after a full cutscene, is set back to 1.5 by each new
        /// truck.
        /// </summary>
        static bool isGone = false;
        static float speed = 1.5f;
        /// <summary>
        /// Set once the end-of-cutscene prompt is shown and cleared when the click is taken, so
        /// this path calls LoadNextLevel once.
        /// </summary>
        bool clickForNextLevel;
        /// <summary>
        /// Offsets from the intro anchor: all cutscene text starts at (360 - 200, 240 - 100) =
        /// (160, 140).
        /// </summary>
        static int _yo = 100;
        static int _xo = 200;

        public static float IntroX = 360;
        public static float IntroY = 240;

        /// <summary>
        /// one guards the skip path and start guards the first-frame prompt, so each fires once per
        /// truck.
        /// </summary>
        bool one, start;
        public RedPickupTruck ( float x, float y )
        {
            X = x;
            Y = y;
            X = x;
            Y = y;
            speed = 1.5f;

            // An 80x50 box offset by -40,-25 is centred on the truck.
            SetHitbox(80, 50, Global.PICKUPTRUCK);
            Collider.X = -40;
            Collider.Y = -25;

            _spriteMap = new Spritemap<string>("assets/gfx/entities/" + "BigRedTruck" + ".png", 100, 100);
            _spriteMap.Add("on", new int[] { 0, 1 }, 7, 7);
            _spriteMap.Play("on");

            _spriteMap.CenterOrigin();

            Layer = 2;
            Graphic = _spriteMap;
            SoundManager.PlayRequestedSound("_truckSound", 0.5f);

        }

        public override void Update()
        {
            base.Update();

            // Speed is in pixels per Update and is set only by the constructor and LetsChat: 1.5,
            // then 0, then 3.
            X = X + speed;

            Global.PickupTruckX = X;
            Global.PickupTruckY = Y;

            if ( !start )
            {
                start = true;

                // A second copy, one pixel up and left in grey, gives the prompt a shadow.
                Global.WriteWord(20, 464, "To Skip Casino Intro Press X", Color.Blue, 1, -1, Global.GAME.Scene, 0, 6);
                Global.WriteWord(19, 465, "To Skip Casino Intro Press X", Color.Grey, 1, -1, Global.GAME.Scene, 0, 6);

            }

            Controller controller = Global.PlayerSession.Controller;
            if ( controller.Button("X").Pressed )
            {
                if ( !Global.SkipCasinoIntro )
                {
                    Console.WriteLine("x button pressed");
                    Global.SkipCasinoIntro = true;
                }
            }


            // Once the entity's Timer passes 100 the cutscene starts, and pickup keeps it from
            // starting twice.
            if ( Timer > 100 && !pickup )
            {
                pickup = true;
                // The coroutine runs on the game's runner rather than on this entity, and it draws
                // into the scene that is current at this moment.
                Global.GAME.Coroutine.Start(LetsChat(Global.GAME.Scene));

            }

            if ( Global.SkipCasinoIntro && !one )
            {
                one = true;
                LoadNextLevel();
            }


            // isGone is static, so whichever truck updates next consumes it; resetting it makes
            // the prompt appear only once.
            if ( isGone )
            {
                isGone = false;
                List<Numbers> nums = GetEntities<Numbers>();
                foreach ( Numbers n in nums )
                {
                    n.Destroy();
                }
                Global.WriteWord(IntroX - _xo, IntroY - _yo, "Click Enter to GO TO THE CASINO!",
                    Color.Blue, 2, 1, Global.GAME.Scene, 0, 15);

                Global.WriteWord(IntroX - _xo - 2, IntroY - _yo - 2, "Click Enter to GO TO THE CASINO!",
                    Color.White, 2, 1, Global.GAME.Scene, 0, 15);

                clickForNextLevel = true;
            }
            if ( ( Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed ||
                   Global.PlayerSession.Controller.Button("Start").Pressed ) && clickForNextLevel )
            {


                clickForNextLevel = false;

                LoadNextLevel();

            }
        }

        /// <summary>
        /// Both the skip path and the prompt path end here.
        /// </summary>
        void LoadNextLevel()
        {
            SoundManager.PlayRequestedSound("_click", 1);
            Global.GAME.RemoveScene();
            Global.GAME.AddScene(new Casino());
        }

        /// <summary>
        /// Each step checks Global.SkipCasinoIntro before it runs, so pressing X during a wait lets
        /// that wait finish but skips every later step. Without a skip, the steps wait 150, 60, 60
        /// + 150, 30 + 60 and 150 frames, 660 in all, before isGone is set. Each line is written
        /// twice, with the white copy 2 pixels up and left, and uses the same frame count as the
        /// wait that follows it.
        /// </summary>
        public static IEnumerator LetsChat(Scene scene)
        {
            if ( !Global.SkipCasinoIntro )
            {
                Global.WriteWord(IntroX - _xo, IntroY - _yo, "Get Me Out Of This Thing!",
                                    Color.Gold, 2, 1, scene, 150, 15);

                Global.WriteWord(IntroX - _xo - 2, IntroY - _yo - 2, "Get Me Out Of This Thing!",
                                    Color.White, 2, 1, scene, 150, 15);
                SoundManager.PlayRequestedSound("_getMeOutOfThisThing", 1f);
                yield return Coroutine.Instance.WaitForFrames(150);
            }

            if ( !Global.SkipCasinoIntro )
            {
                Global.WriteWord(IntroX - _xo, IntroY - _yo, "Oh no! ... What's That?",
                                    Color.Gold, 2, 1, scene, 60, 15);

                Global.WriteWord(IntroX - _xo - 2, IntroY - _yo - 2, "Oh no! ... What's That?",
                                    Color.White, 2, 1, scene, 60, 15);
                SoundManager.PlayRequestedSound("_ohNoWhatsThat", 1f);
                yield return Coroutine.Instance.WaitForFrames(60);
            }

            if ( !Global.SkipCasinoIntro )
            {
                // The truck stops here and stays stopped through the next step.
                speed = 0;
                yield return Coroutine.Instance.WaitForFrames(60);

                Global.WriteWord(IntroX - _xo, IntroY - _yo, "There she is. Let's take her away.",
                                    Color.Red, 2, 1, scene, 150, 15);

                Global.WriteWord(IntroX - _xo - 2, IntroY - _yo - 2, "There she is. Let's take her away.",
                                    Color.White, 2, 1, scene, 150, 15);
                SoundManager.PlayRequestedSound("_thereSheIsLetsTakeHerAway", 1f);

                yield return Coroutine.Instance.WaitForFrames(150);
            }

            if ( !Global.SkipCasinoIntro )
            {
                speed = 0;

                // From this point other code is allowed to collide with the truck.
                Global.AllowedToCollideWithTruck = true;
                SoundManager.PlayRequestedSound("_smash", 1f);
                yield return Coroutine.Instance.WaitForFrames(30);


                Global.WriteWord(IntroX - _xo, IntroY - _yo, "Oh",
                                    Color.Gold, 2, 1, scene, 60, 15);

                Global.WriteWord(IntroX - _xo - 2, IntroY - _yo - 2, "Oh",
                                    Color.White, 2, 1, scene, 60, 15);

                SoundManager.PlayRequestedSound("_oh", 1f);
                yield return Coroutine.Instance.WaitForFrames(60);
            }


            if ( !Global.SkipCasinoIntro )
            {
                // The truck drives off at twice its starting speed.
                speed = 3f;
                Global.WriteWord(IntroX - _xo, IntroY - _yo, "Nooooooooooooooooooooooooo!!!",
                                    Color.Gold, 2, 1, scene, 150, 15);

                Global.WriteWord(IntroX - _xo - 2, IntroY - _yo - 2, "Nooooooooooooooooooooooooo!!!",
                                    Color.White, 2, 1, scene, 150, 15);
                SoundManager.PlayRequestedSound("_noo", 1f);

                yield return Coroutine.Instance.WaitForFrames(150);
                // Reached only when the last step runs; Update then shows the prompt.
                isGone = true;
            }
        }

        public void Destroy()
        {
            RemoveSelf();
        }

        public override void Render()
        {
            base.Render();
        }
    }
}
