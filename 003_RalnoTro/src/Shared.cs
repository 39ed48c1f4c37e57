/*
 * Scene helpers for levels: LevelUpdate runs the screen shake while Global.IsScreenShake is set,
 * DisplayText writes a string as small Numbers entities, and ChangeAnimTo switches a sprite
 * animation. ShakeScreen keeps its counters in Global and the saved camera position in this class,
 * so one shake runs at a time. LevelUpdate must be called once per frame until the shake clears
 * the flag.
 */
using Otter;
using RalnoTro.ui;
using RalnoTro.Utility;


namespace RalnoTro
{
    internal class Shared
    {
        static float originalCameraX, originalCameraY;

        public static void LevelUpdate(Scene scene)
        {
            if (Global.IsScreenShake)
            {
                ShakeScreen(scene);
            }
        }

        /// <summary>
        /// Characters are placed 8 pixels apart, so "12" at x 100 puts the digits at 100 and 108.
        /// </summary>
        public static void DisplayText(float x, float y, string text, Color color, Scene scene)
        {            
                    var xCord = 0;
                    for (int i = 0; i < text.Length; i++)
                    {
                        scene.Add(new Numbers(x + xCord, y, text[i].ToString(), color, 0.1f, 1, 1, 1f));
                        xCord += 8;
                    }            
        }

        /// <summary>
        /// Play is only called when the animation changes, so calling this every frame does not
        /// restart a running animation.
        /// </summary>
        public static void ChangeAnimTo(string desiredAnimation, Spritemap<string> _spriteMap)
        {
            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation);
        }

        public static void ShakeScreen(Scene scene)
        {

            #region Camera Shake

            // The position before each burst, which its last frame restores.
            if (Global.CameraTimer == 3)
            {
                originalCameraX = scene.CameraX;
                originalCameraY = scene.CameraY;
            }

                // A burst moves the camera diagonally in one direction, by a random step on each
                // axis every frame, and the steps add up over three frames. The third frame drops
                // CameraTimer to 0, so the block below restores the camera in the same call.
                if (Global.CameraTimer > 0 && Global.Done < 4)
                {
                    if (Global.Drection == 1)
                    {
                        scene.CameraX += Rand.Int(0, 5);
                        scene.CameraY += Rand.Int(0, 5);
                    }
                    if (Global.Drection == 2)
                    {
                        scene.CameraX -= Rand.Int(0, 5);
                        scene.CameraY += Rand.Int(0, 5);
                    }
                    if (Global.Drection == 3)
                    {
                        scene.CameraX += Rand.Int(0, 5);
                        scene.CameraY -= Rand.Int(0, 5);
                    }
                    if (Global.Drection == 4)
                    {
                        scene.CameraX -= Rand.Int(0, 5);
                        scene.CameraY -= Rand.Int(0, 5);
                    }
                    Global.CameraTimer--;

                }
                // Ends a burst: it picks a new direction, sets the timer back to 3, puts the
                // camera back and counts the burst in Done. On the fourth burst Done reaches 4,
                // and the block below ends the shake in the same call, twelve calls in all.
                if (Global.CameraTimer <= 0 && Global.Done < 4)
                {
                    Global.Drection = Rand.Int(1, 5);
                    Global.CameraTimer = 3;
                    scene.CameraX = originalCameraX;
                    scene.CameraY = originalCameraY;
                    Global.Done++;
                }
                // Clears the flag and resets the counters so the next shake starts fresh. Any
                // other camera move made during the shake is overwritten here.
                if (Global.Done >= 4)
                {
                    scene.CameraX = originalCameraX;
                    scene.CameraY = originalCameraY;
                    Global.Done = 0;
                    Global.CameraTimer = 3;
                    Global.IsScreenShake = false;
                }
            #endregion
        }
    }
}
