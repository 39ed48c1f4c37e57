using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using static RalnoTro.Tests.GameRunner;

namespace RalnoTro.Tests
{
    /// <summary>
    /// One run of the built game per job, with an input script, as the README starts it.
    /// </summary>
    public class JobTests
    {
        // Title, then LevelOne; wait for the alligator and shoot it left and right until it dies.
        static string BossFight()
        {
            var script = new StringBuilder("*130\nEnter\n*500\n");
            for (int i = 0; i < 30; i++)
                script.Append("A Z\n\nD Z\n\n");
            return script.Append("*400\n").ToString();
        }

        [Fact]
        public void TitleShowsTextAndBombsAndEnterStartsLevelOne()
        {
            string output = Run("*60\n");
            Assert.Contains("sound assets/sfx/TitleScreenOpenSound.ogg", output);
            Assert.Contains("screen TitleScreen camera 0,0", output);
            Assert.Equal("press start or enter to progress!", TextAt(output, "Numbers", 420));
            Assert.Equal("by renrovan", TextAt(output, "Numbers", 370));
            Assert.Equal("it's a gaem!", TextAt(output, "SmallNumbers", 460));
            Assert.Contains(ScreenLines(output), l => l.StartsWith("Bomb ") && l.Contains("explosion.png"));

            Assert.Contains("scene LevelOne", Run("*5\nEnter\n*2\n"));
        }

        [Fact]
        public void MovingJetpackAndShootingDigWithScreenShake()
        {
            // Land on the dirt, walk right 20 frames, fly, then fire down once.
            string output = Run("*5\nEnter\n*40\nD *20\nX *10\n*20\nS Z\n*10\n");
            var screen = ScreenLines(output).ToList();
            Assert.Contains(screen, l => l.StartsWith("Player 76,"));
            Assert.Contains("sound assets/sfx/jetPack.ogg", output);
            Assert.Contains("sound assets/sfx/doubleTap.ogg", output);
            Assert.Contains(screen, l => l.StartsWith("DeadDirt "));
            Assert.Contains(screen, l => l.StartsWith("FlyingDirt "));
            Assert.DoesNotContain("camera 0,0", screen[0]);
        }

        [Fact]
        public void BossChasesHurtsDiesIntoGemsAndKeyWithTheHud()
        {
            string output = Run(BossFight());
            Assert.Contains("sound assets/sfx/AlligatorDying.ogg", output);
            Assert.Contains("sound assets/sfx/KeyPickup4.ogg", output);
            Assert.Contains("sound assets/sfx/AncientHurt4.ogg", output);
            Assert.Contains(ScreenLines(output), l => l.StartsWith("Gem "));

            int gems = int.Parse(TextAt(output, "MovingNumbers", 10, 496, 512).Trim());
            long score = long.Parse(TextAt(output, "MovingNumbers", 10, 72, 128).Trim());
            int health = int.Parse(TextAt(output, "Health", 10).Trim());
            Assert.True(gems > 0);
            Assert.True(health < 300);
            // boss 1000, key 200, 2 a gem, and +1 for each flying dirt chunk caught
            Assert.True(score > 1200 + 2 * gems);
            Assert.Contains("sound assets/sfx/MenuSelect.ogg", output);
            Assert.Equal("0", TextAt(output, "MovingNumbers", 460, 636, 652).Trim());
            Assert.Equal("score:health:gems:", TextAt(output, "MovingNumbers", 9));
        }

        // The run through all four levels, one part per step. Dig() shoots down and sinks with the hole.
        static string Dig(int times) => Repeat("S Z\nS *15\n", times);
        // LevelOne: after the alligator, fly out of the hole, walk over the door and dig down to it.
        static readonly string LevelOneToDoor = BossFight() + "X *90\nD *175\n" + Dig(24);
        // LevelTwo: walk onto the rock at 160,300; the prairie dog digs up under the player, is shot
        // from above, and its key comes up to the player.
        static readonly string LevelTwoFight = "D *51\n*600\n" + Repeat("S Z\n\n", 26) + "*100\n";
        // Walk over the door and dig down to it.
        static readonly string LevelTwoToDoor = "D *148\n" + Dig(24);
        // LevelThree: the ghost comes up under the player, is shot from above, and its key comes up.
        static readonly string LevelThreeFight = "*540\n" + Repeat("S Z\n\n", 35) + "*100\n";
        // Moves of the left part of LevelThree: D digs down a row, R and L shoot and step a column
        // sideways past a rock; each move then waits for the fall.
        static string Moves(string moves) =>
            string.Concat(moves.Select(m => (m == 'D' ? Dig(1) : m == 'R' ? "D Z\nD *10\n" : "A Z\nA *10\n") + "*10\n"));
        // Dig down the left part, stepping sideways off each rock in the way, then walk to the
        // door along the bottom; the last step onto it is left out.
        static readonly string LevelThreeToDoor = "A *6\n" + Moves("RDRRDDLDDLDRRRDDDRDLDDDDDRRDRD") + "*30\nD *8\n*30\nD *79\n";
        static readonly string ToLastDoor = LevelOneToDoor + LevelTwoFight + LevelTwoToDoor + LevelThreeFight + LevelThreeToDoor;
        // LevelFour: walk under the treasure, fly up through it and out of the top.
        static readonly string ToWin = ToLastDoor + "D\nD *125\nX *57\n*3\n";

        // LevelFour's first frames, shared by the door and treasure tests.
        static readonly Lazy<string> atLevelFour = new Lazy<string>(() => Run(ToLastDoor + "D\n*3\n"));

        static int Number(string text) => int.Parse(new string(text.Where(char.IsDigit).ToArray()));

        [Fact]
        public void DoorsLeadOnWithTheKeyAndAskForItWithout()
        {
            // No key: dig straight down onto the LevelOne door.
            string output = Run("*130\nEnter\n*40\nD *173\n" + Dig(36));
            Assert.DoesNotContain("scene LevelTwo", output);
            Assert.Equal("you need a key!", TextAt(output, "MovingNumbers", 400));

            // Each level's key, then its door; the last door gives 10.
            string before = Run(ToLastDoor);
            output = atLevelFour.Value;
            Assert.Equal(new[] { "scene TitleScreen", "scene LevelOne", "scene LevelTwo", "scene LevelThree", "scene LevelFour" }, Scenes(output));
            foreach (var level in new[] { "LevelOne", "LevelTwo", "LevelThree" })
            {
                string lines = Section(output, level);
                Assert.InRange(lines.IndexOf("sound assets/sfx/KeyPickup"), 0, lines.IndexOf("sound assets/sfx/UnlockDoor.ogg"));
            }
            Assert.Equal(Number(TextAt(before, "MovingNumbers", 10, 72, 128)) + 10, Number(TextAt(output, "MovingNumbers", 10, 72, 128)));
        }

        [Fact]
        public void PrairieDogAndGhostChaseHurtTakeShotsAndDieIntoBodiesGemsAndKey()
        {
            // Each boss starts at -64,1824 and ends dead under the player at the top.
            string output = Run(LevelOneToDoor + LevelTwoFight);
            string level = Section(output, "LevelTwo");
            Assert.Contains("sound assets/sfx/AncientHurt", level);
            Assert.Contains("sound assets/sfx/praireDogYip.ogg", level);
            Assert.Contains("sound assets/sfx/KeyPickup", level);
            var screen = ScreenLines(output).ToList();
            Assert.Contains("PrairieDog 170.02,318.05 assets/gfx/enemies/bossTwo.png anim dead frame 2", screen);
            Assert.Equal(50, screen.Count(l => l.StartsWith("DeadPrairieDog ")));
            Assert.Contains(screen, l => l.StartsWith("Gem "));
            Assert.Equal("-6", TextAt(output, "MovingNumbers", 460, 640).Trim());

            output = Run(LevelOneToDoor + LevelTwoFight + LevelTwoToDoor + LevelThreeFight);
            level = Section(output, "LevelThree");
            Assert.Contains("sound assets/sfx/AncientHurt", level);
            Assert.Contains("sound assets/sfx/MonsterYell1.ogg", level);
            Assert.Contains("sound assets/sfx/ancientDeath.ogg", level);
            Assert.Contains("sound assets/sfx/KeyPickup", level);
            screen = ScreenLines(output).ToList();
            Assert.Contains("Ghost 16.59,318.76 assets/gfx/enemies/ghost.png anim dead frame 2", screen);
            Assert.Equal(50, screen.Count(l => l.StartsWith("DeadGhost ")));
            Assert.Contains(screen, l => l.StartsWith("Gem "));
        }

        [Fact]
        public void TreasureThenFlyingOutWinsAndEnterResets()
        {
            // The treasure gives 10000 on top of the score LevelFour starts with.
            string start = atLevelFour.Value;
            string output = Run(ToWin);
            Assert.Contains("sound assets/sfx/loudKeyDrop.ogg", Section(output, "LevelFour"));
            Assert.StartsWith("you win", TextAt(output, "Numbers", 150));
            Assert.Equal("score:" + (Number(TextAt(start, "MovingNumbers", 10, 72, 128)) + 10000), TextAt(output, "Numbers", 300));

            // Enter on the win screen, then Enter on the title: a fresh LevelOne.
            output = Run(ToWin + "Enter\n*3\nEnter\n*3\n");
            Assert.Equal(new[] { "scene LevelFour", "scene WinScreen", "scene TitleScreen", "scene LevelOne" }, Scenes(output).Skip(4));
            Assert.Equal("00", TextAt(output, "MovingNumbers", 10, 72, 128).Trim());
            Assert.Equal("300", TextAt(output, "Health", 10).Trim());
            Assert.Equal("10", TextAt(output, "MovingNumbers", 460, 640).Trim());
        }

        [Fact]
        public void HealthZeroLosesAndEnterResetsToTitle()
        {
            // One bite each 50 frames of contact takes the 300 health in about 15000 frames.
            string output = Run("*5\nEnter\n*16000\nEnter\n*3\nEnter\n*3\n");
            Assert.Equal(new[] { "scene TitleScreen", "scene LevelOne", "scene LoseScreen", "scene TitleScreen", "scene LevelOne" }, Scenes(output));
            Assert.Equal("300", TextAt(output, "Health", 10).Trim());
            Assert.Equal("00", TextAt(output, "MovingNumbers", 10, 72, 128).Trim());
        }

        [Fact]
        public void EscapePausesAndListsTheBindings()
        {
            string output = Run("*5\nEnter\n*40\nEscape\n*3\nD *20\n");
            Assert.Contains("sound assets/sfx/CloseDoor.ogg", output);
            Assert.Contains(ScreenLines(output), l => l.StartsWith("Player 16,276"));
            Assert.Equal("controller options:", TextAt(output, "PauseMenuNumbers", 110).Trim());
            Assert.Equal("up:   key.w", TextAt(output, "PauseMenuNumbers", 170));
            Assert.Equal("fire: key.z", TextAt(output, "PauseMenuNumbers", 270));
        }

        [Fact]
        public void BindingsChangeToAJoystickAreSavedAndUsedAndDefaultsRestoreThem()
        {
            string data = Path.Combine(GameFolder(), "Player.data");
            // On the title: pause, choose Left and push the stick left, choose Right and press
            // button 1, resume, start, then play with the joystick.
            string output = Run("*5\nEscape\n*3\nS\n*2\nS\n*2\nEnter\n*3\nJoy0Axis0=-100\n*3\nS\n*2\nEnter\n*3\nJoy0Button1\n*3\n" +
                                "Escape\n*3\nEnter\n*40\nJoy0Button1 *20\nD *10\n");
            Assert.Contains("P1Left=JoyAxis0", File.ReadAllLines(data));
            Assert.Contains("P1Right=JoyButtonB", File.ReadAllLines(data));
            Assert.Contains(ScreenLines(output), l => l.StartsWith("Player 76,"));

            // A new run keeps them; the options list shows them, and Set P1 to Defaults restores them.
            output = Run("*5\nEscape\n*3\n", keepSaved: true);
            Assert.Equal("left: joyaxis0", TextAt(output, "PauseMenuNumbers", 210));
            output = Run("*5\nEscape\n*3\n" + Presses("S", 8) + "Enter\n*3\n", keepSaved: true);
            Assert.Contains("P1Left=Key.A", File.ReadAllLines(data));
            Assert.Equal("left: key.a", TextAt(output, "PauseMenuNumbers", 210));
        }

        [Fact]
        public void TheEscapeRowsKeyPausesTheGame()
        {
            // Choose the Escape row (the eighth) and press P; in the next run P pauses in LevelOne.
            Run("*5\nEscape\n*3\n" + Presses("S", 7) + "Z\n*2\nP\n*3\n");
            Assert.Contains("P1Escape=Key.P", File.ReadAllLines(Path.Combine(GameFolder(), "Player.data")));
            string output = Run("*5\nEnter\n*40\nP\n*3\nD *20\n", keepSaved: true);
            Assert.Contains("sound assets/sfx/CloseDoor.ogg", output);
            Assert.Contains(ScreenLines(output), l => l.StartsWith("Player 16,276"));
            Assert.Equal("controller options:", TextAt(output, "PauseMenuNumbers", 110).Trim());
        }

        [Fact]
        public void MMutesAndUnmutes()
        {
            string output = Run("*5\nEnter\n*3\nM\n*3\nEscape\n*3\nM\n*3\nEscape\n*3\n");
            Assert.DoesNotContain("sound assets/sfx/CloseDoor.ogg", output);
            Assert.Contains("sound assets/sfx/OpenDoor.ogg", output);
        }
    }
}
