/*
 * Starts the game. Main builds a 720 by 480 Otter game at 60 frames per second and shows it in a
 * larger window. It registers the Player and PausePerson sessions in Global and sets their
 * controller inputs between importing and exporting each session's data. It then starts with
 * TitleScreen.
 */
using Otter;
using RalnoTro.entities.Controllers;
using RalnoTro.scenes;
using RalnoTro.Utility;

namespace RalnoTro
{
    class Program
    {
        static void Main(string[] args)
        {
            // create the game object w/ the constructor
            Global.GAME = new Game("RalnoTro!", 720, 480, 60, false)
            {
                MouseVisible = true
            };
            // The window is twice the game size on both axes.
            Global.GAME.SetWindow(1440,960,false, false);
            Global.GAME.WindowX = 320;
            Global.GAME.WindowY = 10;
            Global.GAME.EnableQuitButton = false;

            Session PlayerSession = Global.PlayerSession = Global.GAME.AddSession("Player");
            Session PausePersonSession = Global.PausePersonSession = Global.GAME.AddSession("PausePerson");

            Controllers _controllers = new Controllers();
            PlayerSession.Data.Import("", true);
            PausePersonSession.Data.Import("", true);
            SetControllerInputs.SetController(PlayerSession, PausePersonSession);
            PlayerSession.Data.Export("");
            PausePersonSession.Data.Export("");
            
            SoundManager SM = new SoundManager();

            
            // set titlescreen as first scene
            Global.GAME.FirstScene = new TitleScreen();

            // start the game!
            Global.GAME.Start();

        }
    }
}
