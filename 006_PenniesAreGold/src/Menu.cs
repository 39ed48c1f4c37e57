/*
 * Shows the title screen: the title image, two lines of shadowed text and a Penny entity. It waits
 * for R or Enter, and both start LevelOne.
 */
using Otter;
using PenniesAreGold.ui;
using PenniesAreGold.objects;
using PenniesAreGold.utility;

namespace PenniesAreGold
{
    class Menu : Scene
    {
        public Image titleImage = new Image(Assets.TITLE_IMAGE);

        public Menu() : base(0,0)
        {
            AddGraphic(titleImage);
            AddTitle();
            AddOnePlayerStart();

            Add(new Penny(195, 270));

            
        }

        public override void Update()
        {
            base.Update();

            // R and Start lead to the same place here, unlike the win and lose screens, where
            // Start comes back to this menu.
            if (Global.PlayerSession.Controller.Button("R").Pressed)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new LevelOne());
            }

            if (Global.PlayerSession.Controller.Button("Start").Pressed)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new LevelOne());
            }

          
            Add(new MenuPenny(1440, 960));
        }

        private void AddTitle()
        {
            string title = "Start the game!";

            int xOffset = 0;
            for (int i = 0; i < title.Length; i++)
            {
                // A brown copy two pixels right and down as a shadow, then white text; letters
                // advance 14 pixels at scale 2, so the last of the 15 characters starts at 200 +
                // 14 * 14 = 396.
                Add(new Numbers(202 + xOffset, 262, title[i].ToString(), Color.FromBytes(175, 100, 50), 2f, 1));
                Add(new Numbers(200 + xOffset, 260, title[i].ToString(), Color.White, 2f, 1));

                xOffset += 14;
            }
        }

        private void AddOnePlayerStart()
        {
            // The leading space pushes this line one 14-pixel slot right of the title; Enter is
            // the Return key that Program binds to the Start button.
            string title = " Press enter! hurray!";

            int xOffset = 0;
            for (int i = 0; i < title.Length; i++)
            {
                Add(new Numbers(202 + xOffset, 287, title[i].ToString(), Color.FromHSV(10, 1, 0.5f), 2f, 1));
                Add(new Numbers(200 + xOffset, 285, title[i].ToString(), Color.White, 2f, 1));

                xOffset += 14;
            }
        }
    }
}
