/*
 * Title screen. The constructor shows the title image and plays the start sound. The first Update
 * fills the screen with PlayerTitle entities and writes the title text. A Start or left-click
 * press replaces this scene with LevelSelector if Global.IsLevelSelectUnlocked is set, otherwise
 * with Forest.
 */
using Zilch.entities;
using Zilch.UI;
using Otter;
using Zilch.Utilities;

namespace Zilch.Scenes
{
    class TitleScreen : Scene
    {
        public Image TitleImage = new Image("assets/gfx/ui/TitleScreen.png");
        /// <summary>
        /// This field is static, so every TitleScreen instance shares it; once it is cleared, a
        /// later title screen skips the setup block unless other code sets it true again.
        /// </summary>
        public static bool isTitleAllowed = true;

        int _x = 0;
        int _y = 0;

        public TitleScreen()
        {
            AddGraphic(TitleImage);
            SoundManager.PlayRequestedSound("_levelStartSound", 1);
        }
        public override void Update()
        {
            base.Update();
            if (isTitleAllowed)
            {
                isTitleAllowed = false;

                //Add player to the screen - for effects
                for (_x = -10; _x < 1440; _x += 9)
                {
                    // A 9 px grid starting at -10 gives 162 columns by 108 rows, 17,496
                    // PlayerTitle entities.
                    for (_y = -10; _y < 960; _y += 9)
                    {
                        Add(new PlayerTitle(_x, _y));
                    }
                }

                // Each orange copy sits 1 px right and 2 px down from its white twin.
                WriteWord(120 + 1, 100 + 2, "Welcome To", Color.Orange, 2, 1, 15);
                WriteWord(120, 100, "Welcome To", Color.White, 2, 1, 15);
                WriteWord(130 + 1, 170 + 2, "Zilch!", Color.Orange, 6, 1, 40);
                WriteWord(130, 170, "Zilch!", Color.White, 6, 1, 40);
                WriteWord(120, 300, "Press Enter to start!", Color.Cyan, 4, 1, 25);
                WriteWord(100, 400, "By Mossbeard!", Color.Blue, 3, 1, 20);
            }

            if (Global.PlayerSession.Controller.Button("LeftMouseClick").Pressed || Global.PlayerSession.Controller.Button("Start").Pressed)
            {
                SoundManager.PlayRequestedSound("_pop", 1);
                Global.GAME.RemoveScene();
                if (Global.IsLevelSelectUnlocked)
                    Global.GAME.AddScene(new LevelSelector());
                else
                    Global.GAME.AddScene(new Forest());
            }
        }
        public void WriteWord(float x, float y, string word, Color color, float scale, int layer, int spacer = 10)
        {
            int i_x = 0;
            for (int i = 0; i < word.Length; ++i)
            {
                Add(new Numbers(x + i_x, y, word[i].ToString(), color, scale, layer));

                i_x += spacer;
            }
        }
    }
}
