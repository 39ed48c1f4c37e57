/*
 * Checks in-process the rules that the scripted runs depend on: input-name translation and
 * binding, boss damage, death drops and bite timing, drops that settle, HUD counter layout and
 * numbered sound copies. Most cases go through RunScene, which builds the given level, plays the
 * input script and calls the setup action. A test then reads Global statics, the scene left in
 * Global.GAME.Scene, or the text RunScene returns. Those statics are shared, so each case sets the
 * state it needs inside its own setup action or SetUp call.
 */
using System.Linq;
using Otter;
using RalnoTro.entities;
using RalnoTro.entities.Controllers;
using RalnoTro.objects;
using RalnoTro.scenes.Levels;
using RalnoTro.Utility;
using Xunit;
using static RalnoTro.Tests.GameRunner;

namespace RalnoTro.Tests
{
    /// <summary>
    /// The rules the jobs rest on, run in this process.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void BindingNamesTranslateAndBindByTheirDevice()
        {
            // Names with a Key. or MouseButton. prefix map to that enum's value, while joystick
            // button and axis names map to the fixed numbers asserted here.
            Assert.Equal((int)Key.Z, Controllers.TranslateInputKeysForInts("Key.Z"));
            Assert.Equal((int)MouseButton.Right, Controllers.TranslateInputKeysForInts("MouseButton.Right"));
            Assert.Equal(1, Controllers.TranslateInputKeysForInts("JoyButtonB"));
            Assert.Equal(103, Controllers.TranslateInputKeysForInts("JoyAxis3"));
            Assert.Equal(1000, Controllers.TranslateInputKeysForInts("Key.Any"));
            // Key.F16 translates to -1, and the third bind below shows that binding such a name
            // leaves the button unchanged.
            Assert.Equal(-1, Controllers.TranslateInputKeysForInts("Key.F16"));

            var button = new Button();
            SetControllerInputs.BindButton(button, "P1Fire", "Key.Z", 2);
            SetControllerInputs.BindButton(button, "P1Fire", "JoyButtonB", 2);
            SetControllerInputs.BindButton(button, "P1Fire", "Key.F16", 2);
            // Only the keyboard name lands in Keys, and the -1 name adds nothing anywhere.
            Assert.Equal(new[] { Key.Z }, button.Keys);
            // The joystick bind goes to JoyButtons as its translated number paired with the last
            // argument passed, 2.
            Assert.Equal(new[] { (1, 2) }, button.JoyButtons);

            // An axis binds pushed negative for Up and Left, positive for the others; a rebind
            // starts from an empty controller.
            RunScene(() => new LevelOne(), "Joy0Axis1=-100\n", () =>
            {
                // Up and Down both read the same axis, which the script holds at -100, so only Up,
                // the negative-side binding, should count as pressed.
                Global.PlayerSession.Data.SetData("P1Up", "JoyAxis1");
                Global.PlayerSession.Data.SetData("P1Down", "JoyAxis1");
                SetControllerInputs.SetController(Global.PlayerSession, Global.PausePersonSession);
            });
            Assert.True(Global.PlayerSession.Controller.Button("P1Up").Down);
            Assert.False(Global.PlayerSession.Controller.Button("P1Down").Down);
        }

        [Fact]
        public void BossTakesOneDamagePerShotAndDiesIntoDrops()
        {
            // One shot placed at the boss, run for two frames, leaves AlligatorHealth at 9.
            RunScene(() => new LevelOne(), "*2\n", () => Global.GAME.FirstScene.Add(new Shot(-60, 1844, 0, 0)));
            Assert.Equal(9, Global.AlligatorHealth);

            // Forcing health to 0 triggers the death: the score reaches 1000 and the scene holds
            // 100 gems, one key and 50 DeadAlligator pieces.
            RunScene(() => new LevelOne(), "*2\n", () => Global.AlligatorHealth = 0);
            var scene = Global.GAME.Scene;
            Assert.Equal(1000, Global.Score);
            Assert.Equal(100, scene.GetEntities<Gem>().Count);
            Assert.Single(scene.GetEntities<DoorKey>());
            Assert.Equal(50, scene.GetEntities<entities.Bosses.DeadAlligator>().Count);
        }

        [Fact]
        public void BossBitesOncePerHitTimerRound()
        {
            // Beside the landed player for 100 frames: a bite on contact and one 50 frames later.
            RunScene(() => new LevelOne(), "*100\n", () => Global.GAME.FirstScene.Add(new Alligator(30, 280)));
            // The two bites, one per hit-timer round, bring PlayerHealth to 298.
            Assert.Equal(298, Global.PlayerHealth);
        }

        [Fact]
        public void DropsThatStopBouncingFallAndSettle()
        {
            // A gem that stops bouncing in the air falls to the dirt while another still bounces.
            Gem settled = null;
            RunScene(() => new LevelOne(), "*100\n", () =>
            {
                // The last argument, 0 here and 100000 for the second gem, separates a gem that
                // stops bouncing at once from one that keeps bouncing through the run.
                Global.GAME.FirstScene.Add(settled = new Gem(300, 100, 0));
                Global.GAME.FirstScene.Add(new Gem(300, 100, 100000));
            });
            // Starting at y 100, the stopped gem must end in the ground band between 290 and 340.
            Assert.InRange(settled.Y, 290, 340);

            // A dirt piece that stops bouncing in the air falls, rests and goes 300 frames later.
            var piece = new entities.MapEntities.FlyingDirt(300, 100, 0);
            RunScene(() => new LevelOne(), "*100\n", () => Global.GAME.FirstScene.Add(piece));
            // After 100 frames the piece has landed but is still inside its 300-frame rest, so it
            // remains in the scene.
            Assert.Contains(piece, Global.GAME.Scene.GetEntities<entities.MapEntities.FlyingDirt>());
            Assert.InRange(piece.Y, 290, 340);
            piece = new entities.MapEntities.FlyingDirt(300, 100, 0);
            RunScene(() => new LevelOne(), "*450\n", () => Global.GAME.FirstScene.Add(piece));
            // After 450 frames the rest has run out and the piece has been removed.
            Assert.DoesNotContain(piece, Global.GAME.Scene.GetEntities<entities.MapEntities.FlyingDirt>());
        }

        [Fact]
        public void CountersLayOutOneDigitPerPlace()
        {
            string output = RunScene(() => new LevelOne(), "*2\n", () => { Global.Score = 4821; Global.PlayerHealth = 7; Global.GemsInHand = 47; });
            // The score is right-aligned in eight places, so 4821 reads with four leading blanks;
            // health 7 fills seven places, and the gem count is trimmed before comparing.
            Assert.Equal("    4821", TextAt(output, "MovingNumbers", 10, 72, 128));
            Assert.Equal("      7", TextAt(output, "Health", 10));
            Assert.Equal("47", TextAt(output, "MovingNumbers", 10, 496, 512).Trim());

            // LevelThree's labels keep clear of their digits as in the other levels.
            output = RunScene(() => new LevelThree(), "*2\n");
            // In LevelThree the value 30 and the label gems: are read from separate spans, so a
            // label overlapping its digits would fail here.
            Assert.Equal("30", TextAt(output, "MovingNumbers", 460, 640, 660));
            Assert.Equal("gems:", TextAt(output, "MovingNumbers", 10, 440, 495));
        }

        [Fact]
        public void BusySoundsPlayTheirNumberedCopiesSteppedDown()
        {
            // SetUp runs before each block so that plays from one check do not carry into the
            // next.
            SetUp();
            SoundManager.PlayRequestedSound("_blip");
            SoundManager.PlayRequestedSound("_blip");
            SoundManager.PlayRequestedSound("_blip");
            // Each play while the earlier copy is busy takes the next numbered copy, one step
            // quieter: 1, then 0.9, then 0.8.
            Assert.Equal(new[] { 1f, 0.9f, 0.8f }, new[] { "_blip", "_blip1", "_blip2" }.Select(n => SoundManager.sounds[n].Volume));

            SetUp();
            SoundManager.PlayRequestedSound("_blip", 0.5f);
            SoundManager.PlayRequestedSound("_blip", 0.5f);
            // With a requested volume of 0.5, the second copy is expected at 0.48, compared to
            // three decimal places.
            Assert.Equal(0.48f, SoundManager.sounds["_blip1"].Volume, 3);

            // A set whose first copy is 2 moves on to it.
            SetUp();
            SoundManager.PlayRequestedSound("_alligatorHurt");
            SoundManager.PlayRequestedSound("_alligatorHurt");
            Assert.True(SoundManager.sounds["_alligatorHurt2"].IsPlaying);

            SetUp();
            // With sound disabled, the request must leave the sound idle.
            SoundManager.isSoundEnabled = false;
            SoundManager.PlayRequestedSound("_blip");
            Assert.False(SoundManager.sounds["_blip"].IsPlaying);
        }
    }
}
