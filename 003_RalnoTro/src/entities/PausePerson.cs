using Otter;
using RalnoTro.ui.PauseMenu;
using RalnoTro.Utility;

namespace RalnoTro.entities
{
    /// <summary>
    /// Present in every scene. PPEscape pauses the gameplay group and opens the control options
    /// menu, or closes it and resumes; P1Escape also pauses and opens it; PPMute switches sound off
    /// and on. It sits in group 100, so it keeps running while gameplay is paused.
    /// </summary>
    class PausePerson : Entity
    {
        public PausePerson() : base(0f, 0f)
        {
            Group = 100;
        }

        public override void Update()
        {
            base.Update();
            var controller = Global.PausePersonSession.Controller;

            if (controller.Button("PPMute").Pressed)
                SoundManager.isSoundEnabled = !SoundManager.isSoundEnabled;

            // While the escape binding is being changed, the escape press is the new key, not a
            // pause.
            if (controller.Button("PPEscape").Pressed && !PauseMenuBubble.IsChangingEscape)
            {
                if (Scene.IsGroupPaused((int)RalnoTro.Group.Gameplay))
                    Resume();
                else
                    Pause();
            }
            // The player's own escape binding opens the menu; closing it is left to PPEscape and
            // "Go Back", so the key can still be captured for another row.
            else if (Global.PlayerSession.Controller.Button("P1Escape").Pressed
                     && !Scene.IsGroupPaused((int)RalnoTro.Group.Gameplay))
                Pause();
        }

        public void Pause()
        {
            Scene.PauseGroup((int)RalnoTro.Group.Gameplay);
            Global.IsGamePaused = true;
            SoundManager.PlayRequestedSound("_open");
            Scene.Add(new PauseMenuControlOptions(0, 0));
            Scene.Add(new PauseMenuBubble());
        }

        /// <summary>
        /// The options panel and a key prompt close themselves on the same escape press; the menu
        /// cursor is removed here.
        /// </summary>
        public void Resume()
        {
            Scene.ResumeGroup((int)RalnoTro.Group.Gameplay);
            Global.IsGamePaused = false;
            SoundManager.PlayRequestedSound("_close");
            foreach (var bubble in Scene.GetEntities<PauseMenuBubble>())
                bubble.RemoveSelf();
        }
    }
}
