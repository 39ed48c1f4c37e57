/*
 * Level-select screen. The constructor shows the title image, plays the start sound and adds a
 * PlayerLevelSelect at (115, 110). The first Update draws the heading and one row of ten numbered
 * boxes whose border colour shows whether each level is unlocked.
 */
using Zilch.entities;
using Zilch.UI;
using Otter;
using Zilch.Utilities;

namespace Zilch.Scenes
{
    class LevelSelector : Scene
    {
        public Image TitleImage = new Image("assets/gfx/ui/TitleScreen.png");
        bool one;

        int _x = 0;
        int _y = 0;

        public LevelSelector()
        {
            AddGraphic(TitleImage);
            SoundManager.PlayRequestedSound("_levelStartSound", 1);
            Add(new PlayerLevelSelect(115, 110));
        }
        public override void Update()
        {
            base.Update();
            if (!one)
            {
                one = true;

                WriteWord(220 + 1, 10, "Level Select", Color.Orange, 2, 1, 15);
                WriteWord(220, 10, "Level Select", Color.White, 2, 1, 15);
                int numb = 1;
                


                // The outer loop runs once, with _y = 100, and _x steps from 100 to 550, giving
                // boxes for levels 1 to 10. Each 36 px border sits 2 px up and left of a 32 px
                // black box, leaving a 2 px rim: orange when numb is at most
                // Global.LevelsUnlocked, red otherwise.
                for (_y = 100; _y < 101; _y += 50)
                {
                    for (_x = 100; _x < 600; _x += 50)
                    {
                        if(numb <= Global.LevelsUnlocked)
                        {
                            Add(new LevelSelectBox( _x - 2, _y - 2, 36, 36, Color.Orange));
                        }
                        else
                        {
                            Add(new LevelSelectBox(_x - 2, _y - 2, 36, 36, Color.Red));
                        }
                        Add(new LevelSelectBox(_x, _y, 32, 32, Color.Black));
                        WriteWord(_x, _y, numb.ToString(), Color.White, 1, -1, 10);
                        ++numb;
                    }

                }
            }
        }
        /// <summary>
        /// Adds one Numbers entity per character, each spacer pixels right of the previous; "Level
        /// Select" at spacer 15 spans 165 px.
        /// </summary>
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
