/*
 * Plays the built game end to end, one fresh process per test, and checks what it prints. Scene
 * lines give the order of scenes and sound lines the sounds played. Lines of the form type x,y
 * image show the entities on screen. GameRun.ToLevel supplies a script that reaches a level with
 * its intro closed, and GameRun.After cuts the output to the last visit of a scene so earlier
 * levels cannot match. Searches that begin with a newline match a type only at the start of a
 * line.
 */
using System;
using System.Globalization;
using System.Linq;
using Xunit;

namespace Zilch.Tests
{
    // One run of the built game per job, from an input script, as the README starts it.
    public class JobTests
    {
        [Fact]
        public void TitleScreenShowsWalkingFigures()
        {
            string output = GameRun.Run("*3\n");
            Assert.Equal(new[] { "TitleScreen" }, GameRun.Scenes(output));
            Assert.Contains("sound assets/sfx/LevelStartSound.ogg", output);
            // a walker starts at x -10 and has walked 5 px on each of its two updates
            Assert.Contains("\nPlayerTitle 0,8 assets/gfx/entities/player.png anim walkRight", output);
            // The output holds more than 1000 walker lines, so the title shows many figures rather
            // than one.
            Assert.True(GameRun.Lines(output).Count(l => l.StartsWith("PlayerTitle ")) > 1000);
        }

        [Fact]
        public void EnterOrClickStartsLevelOneWithItsHud()
        {
            string output = GameRun.Run("*3\nEnter\n*3\n");
            Assert.Equal(new[] { "TitleScreen", "Forest" }, GameRun.Scenes(output));
            Assert.Contains("sound assets/sfx/pop.ogg", output);
            // Level one opens with the camera at 0,240, and the score and health readouts are
            // placed relative to it.
            Assert.Contains("screen Forest camera 0,240", output);
            Assert.Contains("\nScore 80,245", output);
            Assert.Contains("\nHealth 300,245", output);
            // A left click on the title has the same effect as Enter.
            Assert.Equal(new[] { "TitleScreen", "Forest" }, GameRun.Scenes(GameRun.Run("*3\nMouseLeft\n*3\n")));
        }

        [Fact]
        public void IntroFreezesThePlayerUntilClosedThenLetsTheWolfLoose()
        {
            // D is held from the level's first frame, the one in which the intro opens.
            string open = GameRun.Run("*3\nEnter\nD *20\n");
            // With the intro open, the player stays at its start of 80,480 despite 20 frames of D,
            // and no wolf exists yet.
            Assert.Contains("\nPlayer 80,480 ", open);
            Assert.Contains("\nUIBox 200,390 ", open);
            Assert.DoesNotContain("\nWolf ", open);

            string closed = GameRun.Run("*3\nEnter\n*3\n" + GameRun.CloseIntro + "D *20\n");
            // Once the intro is closed, the same 20 frames move the player 80 px, 4 px a frame, to
            // 160,480; the box is gone and the wolf growls.
            Assert.Contains("\nPlayer 160,480 ", closed);
            Assert.DoesNotContain("\nUIBox ", closed);
            Assert.Contains("sound assets/sfx/growl.ogg", closed);
        }

        [Fact]
        public void WasdMovesWithTheCameraAndWallsStopIt()
        {
            // a wall in forest.tmx lies 64 px above the start point
            string output = GameRun.Run(GameRun.ToLevel(1) + "W *30\nD *200\n");
            // At 4 px a frame, 200 frames of D take x from 80 to 880. Thirty frames of W would
            // cover 120 px, but the wall stops the player at y 436, and the camera follows to
            // 516,196.
            Assert.Contains("screen Forest camera 516,196", output);
            Assert.Contains("\nPlayer 880,436 ", output);
        }

        [Fact]
        public void TouchedBellsSwirlAroundThePlayer()
        {
            string output = GameRun.Run(GameRun.ToLevel(1) + "D *50\n");
            // Fifty frames of D bring the player to 280,480, and at least five bells are picked up
            // on the way.
            Assert.True(GameRun.Lines(output).Count(l => l.StartsWith("sound assets/sfx/pickup")) >= 5);
            // the player stands at 280,480; swirling bells circle 40 px above, the rest stay in their row
            var swirling = Positions(output, "SilverBell ").Where(p => p.y != 480).ToList();
            Assert.True(swirling.Count >= 5);
            // Bells off the row at y 480 count as swirling and must lie within 100 px across and
            // 30 px down of the point 40 px above the player.
            Assert.All(swirling, p => Assert.True(Math.Abs(p.x - 280) < 100 && Math.Abs(p.y - 440) < 30));
        }

        [Fact]
        public void ShieldTakesTheWolfsHitAndTheWolfDies()
        {
            // Standing still for 200 frames lets the wolf reach the player; the shield takes the
            // hit, the wolf dies and the level stays Forest.
            string output = GameRun.Run(GameRun.ToLevel(1) + "*200\n");
            Assert.Contains("sound assets/sfx/grunt", output);
            Assert.Contains("\nDeadWolf ", output);
            Assert.DoesNotContain("\nWolf ", output);
            Assert.Equal("Forest", GameRun.Scenes(output).Last());
        }

        [Fact]
        public void WolfBitesKillTheUnshieldedPlayerAndRRestartsLevelOne()
        {
            // On level two, 600 idle frames end on the lose screen, and R restarts level one with
            // the player at the start point.
            string output = GameRun.Run(GameRun.ToLevel(2) + "*600\nR\n*30\n");
            Assert.Contains("sound assets/sfx/growl", GameRun.After(output, "Forest2"));
            Assert.Equal(new[] { "Forest2", "LoseScreen", "Forest" }, GameRun.Scenes(output).TakeLast(3));
            Assert.Contains("\nPlayer 80,480 ", output);
        }

        [Fact]
        public void AfterALossEnterGoesToTheTitleAndThePickerStartsAnUnlockedLevel()
        {
            // From the lose screen, Enter returns to the title, Enter there opens the picker, one
            // D step selects the second level, and Enter starts it.
            string output = GameRun.Run(GameRun.ToLevel(2) + "*600\nEnter\n*3\nEnter\n*3\nD\n\nEnter\n*3\n");
            Assert.Equal(new[] { "LoseScreen", "TitleScreen", "LevelSelector", "Forest2" }, GameRun.Scenes(output).TakeLast(4));
        }

        [Fact]
        public void CarThatHitsThePlayerEndsTheRun()
        {
            // Three hundred idle frames on level six let a car reach the player; only the output
            // after the last Forest6 scene line is searched.
            string level6 = GameRun.After(GameRun.Run(GameRun.ToLevel(6) + "*300\n"), "Forest6");
            Assert.Contains("sound assets/sfx/yelp", level6);
            Assert.Contains("scene LoseScreen", level6);
        }

        [Fact]
        public void CarThatHitsTheShieldScoresAndWrecks()
        {
            string level8 = GameRun.After(GameRun.Run(GameRun.ToLevel(8) + "S D *20\nD *200\n*200\n"), "Forest8");
            Assert.Contains("sound assets/sfx/boom.ogg", level8);
            Assert.Contains("sound assets/sfx/carLand", level8);
            Assert.Contains("\nReallyDeadCar ", level8);
            // The score readout's units sit at screen 350,5, and a car wrecked on the shield
            // leaves a positive multiple of 20.
            int score = int.Parse(Counter(level8, 350, 5));
            Assert.True(score > 0 && score % 20 == 0);
        }

        [Fact]
        public void DarknessFollowsThePlayerOnLevelFive()
        {
            // On level five the darkness sprite sits on the player's start point.
            Assert.Contains("\nDarkness 80,480 assets/gfx/ui/darkness2.png", GameRun.Run(GameRun.ToLevel(5) + "*3\n"));
        }

        [Fact]
        public void SpaceShipsComeHalfwayAcrossLevelTenAndDropCars()
        {
            // After 170 frames of D, 680 px to the right, the ship and a falling car are on
            // screen.
            string level10 = GameRun.After(GameRun.Run(GameRun.ToLevel(10) + "D *170\n*60\n"), "Forest10");
            Assert.Contains("\nSpaceShip ", level10);
            Assert.Contains("\nCarDown ", level10);
        }

        [Fact]
        public void AllTenLevelsLeadToTheWinScreenThenTheTitleAndThePicker()
        {
            string output = GameRun.Run(GameRun.ToLevel(10) + "D *400\n*2\nEnter\n*3\nEnter\n*3\n"
                + string.Concat(Enumerable.Repeat("D\n\n", 9)) + "Enter\n*3\n");
            // Range(2, 9) yields levels 2 to 10, each reached through a TransitionLevel scene; the
            // nine D steps in the picker then select Forest10.
            var expected = new[] { "TitleScreen", "Forest" }
                .Concat(Enumerable.Range(2, 9).SelectMany(n => new[] { "TransitionLevel", "Forest" + n }))
                .Concat(new[] { "WinScreen", "TitleScreen", "LevelSelector", "Forest10" });
            Assert.Equal(expected, GameRun.Scenes(output));
            Assert.Contains("sound assets/sfx/win.ogg", output);
        }

        // positions of the screen lines that start with this type name
        static (float x, float y)[] Positions(string output, string type) =>
            GameRun.Lines(output).Where(l => l.StartsWith(type)).Select(l => l.Split(' ')[1].Split(','))
                .Select(p => (float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture))).ToArray();

        // Reads a HUD counter from the screen dump: digit glyphs 20 px apart, units at screen offset (x, y).
        static string Counter(string output, int x, int y)
        {
            // The camera comes from the last screen line, whose fourth field is x,y, so glyph
            // positions can be turned into screen offsets.
            string[] cam = GameRun.Lines(output).Last(l => l.StartsWith("screen ")).Split(' ')[3].Split(',');
            float cx = float.Parse(cam[0], CultureInfo.InvariantCulture), cy = float.Parse(cam[1], CultureInfo.InvariantCulture);
            var glyphs = GameRun.Lines(output).Where(l => l.StartsWith("Numbers ")).Select(l => l.Split(' ')).ToList();
            string value = "";
            // Places run from 14 down to 0, leftmost first, so the digits join in reading order;
            // with x 350 the units are at 350 and the tens at 330.
            for (int i = 14; i >= 0; i--)
                foreach (var g in glyphs)
                {
                    string[] p = g[1].Split(',');
                    // A glyph counts only when it lies within half a pixel of its place and its
                    // last field is below 10.
                    if (Math.Abs(float.Parse(p[0], CultureInfo.InvariantCulture) - cx - (x - 20 * i)) < 0.5
                        && Math.Abs(float.Parse(p[1], CultureInfo.InvariantCulture) - cy - y) < 0.5 && int.Parse(g.Last()) < 10)
                        value += g.Last();
                }
            // Places with no matching glyph add nothing, so a counter that is not on screen yields
            // an empty string.
            return value;
        }
    }
}
