using System.Linq;
using Xunit;

namespace SuperRefluxPowergridDefense_.Tests
{
    // Each test runs the game with an input script, one line a frame, and reads its output.
    public class JobTests
    {
        // walk onto the stacked fuel at 870,680 and back across the generator at 780,510
        const string FetchFuel = "D *23\nS *32\nW *32\nA *24\n";

        // the sounds played, but for the girls' hits, which sound at the walls from the first wave on
        static string[] Sounds(string[] output) => output.Where(l => l.StartsWith("sound ") && !l.Contains("ScaryGirlHit")).ToArray();

        [Fact]
        public void LevelOneOpensWithItsMachines()
        {
            string[] output = GameRun.Run("\n");
            Assert.Equal("scene LevelOne", output[0]);
            Assert.Contains("screen LevelOne camera 398,278", output);
            Assert.Contains("Player 758,518 assets/gfx/entities/Fridge.png anim idle frame 0", output);
            Assert.Contains("Grid 720,680 assets/gfx/entities/Grid.png anim main frame 0", output);
        }

        [Fact]
        public void WasdMovesThePlayerTheMapWallStopsItAndTheCameraFollows()
        {
            // the solid tiles end at x 720, so the left walk stops at 727 instead of 658; the camera,
            // set before the move, trails by a frame
            string[] output = GameRun.Run("A *20\nS *10\n");
            Assert.Single(GameRun.Shown(output, "Player"), "Player 727,568 assets/gfx/entities/Fridge.png anim idle frame 0");
            Assert.Contains("screen LevelOne camera 367,323", output);
        }

        [Fact]
        public void DeliveredFuelRaisesPowerAndTheGridChargesTheBattery()
        {
            string[] output = GameRun.Run(FetchFuel);
            Assert.Equal(new[] { "sound assets/sfx/pickupFUEL.ogg", "sound assets/sfx/pickUp.ogg" }, Sounds(output).Take(2));
            Assert.Contains("PowerCell 660,702 assets/gfx/entities/PowerCell.png anim 2 frame 1", output);
            Assert.Contains("BatteryCell 743,702 assets/gfx/entities/PowerCell.png anim 0 frame 58", output);

            output = GameRun.Run(FetchFuel + "*300\n");
            Assert.Contains("BatteryCell 743,702 assets/gfx/entities/PowerCell.png anim 1 frame 0", output);
        }

        [Fact]
        public void ClickingATeslaSwitchesItOn()
        {
            string[] output = GameRun.Run(FetchFuel + "*300\n@342,162\n@342,162 MouseLeft\n*10\n");
            Assert.Contains("sound assets/sfx/RealClickyClick.ogg", output);
            Assert.Contains("Tesla 740,440 assets/gfx/entities/Tesla.png anim on frame 2", output);
        }

        [Fact]
        public void ASwitchedOnTeslaFiresABeamThatKillsAScaryGirl()
        {
            string[] output = GameRun.Run(FetchFuel + "W *70\n*10\n@377,102 MouseLeft\n*600\n");
            string[] sounds = Sounds(output);
            int fired = System.Array.IndexOf(sounds, "sound assets/sfx/TeslaFireBeam.ogg");
            Assert.True(fired > 0);
            Assert.Equal("sound assets/sfx/DeathForEverthing.ogg", sounds.Skip(fired + 1).First());
        }

        [Fact]
        public void TheSpeedMachineCyclesLowMediumHighLow()
        {
            string script = FetchFuel + "*100\n";
            string click = "@334,212\n@334,212 MouseLeft\n";
            Assert.Contains("TeslaSpeedMachine 725,485 assets/gfx/entities/TeslaSpeedMachine.png anim medium frame 0", GameRun.Run(script + click));
            Assert.Contains("TeslaSpeedMachine 725,485 assets/gfx/entities/TeslaSpeedMachine.png anim high frame 1", GameRun.Run(script + click + click));
            Assert.Contains("TeslaSpeedMachine 725,485 assets/gfx/entities/TeslaSpeedMachine.png anim low frame 2", GameRun.Run(script + click + click + click));
        }

        [Fact]
        public void TheFirstWaveComesFromTheTopEdgeOnItsTimer()
        {
            // the player walks up so the camera shows the top edge
            Assert.Empty(GameRun.Shown(GameRun.Run("W *19\n"), "ScaryGirl"));
            Assert.NotEmpty(GameRun.Shown(GameRun.Run("W *60\n"), "ScaryGirl"));
        }

        [Fact]
        public void ScaryGirlsBreakWallsThatLeaveADeathEffect()
        {
            int before = GameRun.Shown(GameRun.Run("W *70\n"), "WallUp").Length;
            string[] output = GameRun.Run("W *70\n*3000\n");
            Assert.True(GameRun.Shown(output, "WallUp").Length < before);
            Assert.Contains("sound assets/sfx/DeathForEverthing.ogg", output);

            // the first wave's girls, most of them alone, reach the top wall and break it themselves
            Assert.True(GameRun.Shown(GameRun.Run("W *70\n*600\n"), "WallUp").Length < before);
        }

        [Fact]
        public void MMutesAndMAgainUnmutes()
        {
            // muted while the fuel is picked up, unmuted before it is delivered
            string[] output = GameRun.Run("M\nD *23\nS *32\nM\nW *32\nA *24\n");
            Assert.Equal(new[] { "sound assets/sfx/Click.ogg", "sound assets/sfx/Click.ogg", "sound assets/sfx/pickUp.ogg" }, Sounds(output).Take(3));
        }
    }
}
