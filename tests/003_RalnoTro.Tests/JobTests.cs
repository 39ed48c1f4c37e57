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
            Assert.Contains("sound assets/sfx/KeyPickup1.ogg", output);
            Assert.Contains("sound assets/sfx/AncientHurt1.ogg", output);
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

        [Fact]
        public void KeyOpensTheLevelOneDoor()
        {
            // After the fight: fly out of the hole, walk over the door and dig down to it.
            var script = new StringBuilder(BossFight()).Append("X *90\nD *175\n");
            for (int i = 0; i < 35; i++)
                script.Append("S Z\nS *15\n");
            string output = Run(script.ToString());
            Assert.Contains("sound assets/sfx/UnlockDoor.ogg", output);
            Assert.Contains("scene LevelTwo", output);
        }

        [Fact]
        public void HealthZeroLosesAndEnterResetsToTitle()
        {
            string output = Run("*5\nEnter\n*1100\nEnter\n*3\nEnter\n*3\n");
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
        public void MMutesAndUnmutes()
        {
            string output = Run("*5\nEnter\n*3\nM\n*3\nEscape\n*3\nM\n*3\nEscape\n*3\n");
            Assert.DoesNotContain("sound assets/sfx/CloseDoor.ogg", output);
            Assert.Contains("sound assets/sfx/OpenDoor.ogg", output);
        }
    }
}
