/*
 * Runs the game's rules in-process against the shared static Global state, checking health, score,
 * swirl count, scene changes and the entities in a scene. Each test first calls Reset, then sets
 * up the Global values and the scene it needs. Play builds a new Game with the named buttons and
 * runs it from that scene. More runs further frames of the same game, so a test can change the
 * scene or Global between steps and then check the results.
 */
using System;
using System.IO;
using System.Linq;
using Otter;
using Xunit;
using Zilch.entities;
using Zilch.Scenes;
using Zilch.UI;
using Zilch.Utilities;

namespace Zilch.Tests
{
    // The rules the jobs rest on, run in-process. Global is static, so these run one after another.
    public class RuleTests
    {
        static RuleTests()
        {
            // the sounds are registered once per process
            new SoundManager();
        }

        // Starts a game on this scene with the game's buttons and runs the frames of the script.
        static void Play(Scene scene, string script)
        {
            // A new Game and session on each Play, so no buttons or scenes carry over from an
            // earlier test; 60 is the frame rate.
            Global.GAME = new Game("Zilch", Global.I_MW, Global.I_MH, 60, false);
            Global.PlayerSession = Global.GAME.AddSession("Player");
            var c = Global.PlayerSession.Controller;
            // Start is bound to Enter, which is why the scripts write Enter to press Start.
            foreach (var (name, key) in new[] { ("Start", Key.Enter), ("W", Key.W), ("A", Key.A), ("S", Key.S), ("D", Key.D), ("R", Key.R) })
                c.AddButton(name).Button(name).AddKey(key);
            c.AddButton("LeftMouseClick").Button("LeftMouseClick").AddMouseButton(MouseButton.Left);
            Global.GAME.FirstScene = scene;
            More(script);
        }

        // Runs more frames of the game already started.
        static void More(string script)
        {
            // The script is given to the game as standard input, and its printed output is thrown
            // away in a StringWriter.
            TextWriter stdout = Console.Out;
            Console.SetIn(new StringReader(script));
            Console.SetOut(new StringWriter());
            // The finally block puts the console output back even if the game throws. It also
            // clears FirstScene, so a later More does not begin again from the scene given to
            // Play.
            try { Global.GAME.Start(); }
            finally { Console.SetOut(stdout); Global.GAME.FirstScene = null; }
        }

        /// <summary>
        /// These are the starting values the tests assume. IsLevelSelectUnlocked is not reset, so a
        /// test that depends on it sets it itself.
        /// </summary>
        static void Reset()
        {
            Global.PlayerHealth = 1; Global.Score = 0; Global.SwirlingObjects = 0; Global.PlayerX = 0; Global.PlayerY = 0;
            Global.WolfSpeed = 4; Global.PlayerSpeed = new Speed(400); Global.LevelsUnlocked = 1; Player.IsFrozen = false;
        }

        [Fact]
        public void TouchedObjectsSwirlAndAWolfOrCarOnTheSwirlThrowsThemAll()
        {
            Reset();
            var scene = new Scene();
            scene.Add(new Player(100, 100));
            var bell = scene.Add(new SilverBell(100, 100));
            var house = scene.Add(new House(100, 100));
            var lampost = scene.Add(new Lampost(100, 100));
            var grandma = scene.Add(new Grandma(100, 100));
            // The player and all four objects share the point 100,100, so six frames are enough
            // for every object to be touched.
            Play(scene, "*6\n");
            Assert.Equal(4, Global.SwirlingObjects);
            Assert.True(bell.CollidedWithPlayer && house.CollidedWithPlayer && lampost.CollidedWithPlayer && grandma.CollidedWithPlayer);
            Assert.True(bell.Collider.HasTag(Global.Type.C_SILVERBELL) && house.Collider.HasTag(Global.Type.C_HOUSE)
                && lampost.Collider.HasTag(Global.Type.C_LAMPOST) && grandma.Collider.HasTag(Global.Type.C_GRANDMA));

            // a wolf on the swirl dies, leaves a DeadWolf and throws every swirling object; no health lost
            scene.Add(new Wolf(bell.X, bell.Y));
            More("*2\n");
            Assert.Empty(scene.GetEntities<Wolf>());
            Assert.Single(scene.GetEntities<DeadWolf>());
            // Health stays 1 from Reset, and the swirl count drops from 4 to 0.
            Assert.Equal((0, 1), (Global.SwirlingObjects, Global.PlayerHealth));
            Assert.True(bell.SpringSprangSprung && house.SpringSprangSprung && lampost.SpringSprangSprung && grandma.SpringSprangSprung);
            Assert.False(bell.CollidedWithPlayer || house.CollidedWithPlayer || lampost.CollidedWithPlayer || grandma.CollidedWithPlayer);

            // once they have landed they can be picked up again; a car on the swirl scores 20 and wrecks
            More("*600\n");
            Assert.False(bell.SpringSprangSprung);
            scene.Add(new Player(bell.X, bell.Y));
            More("*2\n");
            Assert.True(bell.CollidedWithPlayer);
            // The car is placed 20 px right of and 10 px above the bell, close enough to reach the
            // swirl.
            scene.Add(new Car(bell.X + 20, bell.Y - 10, false));
            More("*2\n");
            // Score goes from 0 (set by Reset) to 20 for the one wrecked car.
            Assert.Equal(20, Global.Score);
            Assert.Single(scene.GetEntities<DeadCar>());
            Assert.True(bell.SpringSprangSprung);
        }

        [Fact]
        public void WolfBitesOnTouchAndEvery50FramesAndHealthZeroLoses()
        {
            Reset();
            Global.PlayerHealth = 2;
            // With WolfSpeed 0 the wolf stays on the player, so the only thing that changes health
            // is the bite timing.
            Global.WolfSpeed = 0;
            var scene = new Scene();
            scene.Add(new Player(100, 100));
            scene.Add(new Wolf(100, 100));
            // The first frame's bite takes health from 2 to 1, and the next 49 frames take
            // nothing.
            Play(scene, "*1\n");
            Assert.Equal(1, Global.PlayerHealth);
            More("*49\n");
            Assert.Equal(1, Global.PlayerHealth);
            // The 50th frame after the first bite takes health from 1 to 0.
            More("*1\n");
            Assert.Equal(0, Global.PlayerHealth);
            More("*2\n");
            Assert.IsType<LoseScreen>(Global.GAME.Scene);
        }

        [Fact]
        public void CarsEndTheRunButCostOneHealthAFrameOnLevelTen()
        {
            Reset();
            Global.PlayerHealth = 100;
            var scene = new Scene();
            scene.Add(new Player(300, 300));
            // Ten pixels above the player: a single frame takes all 100 health.
            scene.Add(new CarDown(300, 290, false));
            Play(scene, "*1\n");
            Assert.Equal(0, Global.PlayerHealth);

            Reset();
            Global.PlayerHealth = 100;
            var level10 = new Forest10();
            level10.Add(new CarDown(80, 470, false));
            Play(level10, "*5\n");
            // On level 10 the same kind of car takes one health per frame, so five frames take
            // health from 100 to 95.
            Assert.Equal(95, Global.PlayerHealth);
        }

        [Fact]
        public void LevelsUnlockThemselvesAndEachLeadsToTheNext()
        {
            Reset();
            // level 7 leads to 8, and building level 8 unlocks it
            Global.PlayerX = 1500;
            // With PlayerX at 1500 when level 7 is built, two frames and an Enter arrive at
            // Forest8.
            Play(new Forest7(), "*2\nEnter\n*2\n");
            Assert.IsType<Forest8>(Global.GAME.Scene);
            Assert.Equal(8, Global.LevelsUnlocked);
            // the way to level 5 gives back the normal speed that level 4 took away
            Global.PlayerSpeed = new Speed(100);
            Play(new TransitionLevel(5), "Enter\n*2\n");
            Assert.IsType<Forest5>(Global.GAME.Scene);
            Assert.Equal(400, Global.PlayerSpeed.MaxX);
            // the picker starts a level only up to the unlocked one
            Global.LevelsUnlocked = 3;
            // Three D presses, each followed by an empty line, move the cursor past level 3, so
            // this Enter is refused.
            Play(new LevelSelector(), "*2\nD\n\nD\n\nD\n\nEnter\n*2\n");
            Assert.IsType<LevelSelector>(Global.GAME.Scene);
            // One A steps back to level 3, which is unlocked, so Enter starts it.
            More("A\n\nEnter\n*2\n");
            Assert.IsType<Forest3>(Global.GAME.Scene);
            // replaying a level keeps the later levels unlocked
            Global.LevelsUnlocked = 10;
            Play(new Forest8(), "*2\n");
            Assert.Equal(10, Global.LevelsUnlocked);
        }

        [Fact]
        public void LoseScreenRestartsWithHealthOrResetsTheRun()
        {
            Reset();
            Global.PlayerHealth = 0; Global.SwirlingObjects = 7;
            // R restarts level 1 with health 1, and the swirl count is 2 again.
            Play(new LoseScreen(), "R\n*2\n");
            Assert.IsType<Forest>(Global.GAME.Scene);
            // the swirl starts again from the two bells the player starts on
            Assert.Equal((1, 2), (Global.PlayerHealth, Global.SwirlingObjects));

            Global.PlayerHealth = 0; Global.Score = 340; Global.SwirlingObjects = 7; Global.IsLevelSelectUnlocked = false;
            Play(new LoseScreen(), "Enter\n*2\n");
            Assert.IsType<TitleScreen>(Global.GAME.Scene);
            // Enter on the lose screen goes to the title, and the run's values go back, with
            // WolfSpeed at 3.
            Assert.Equal((1, 0, 0, 3f), (Global.PlayerHealth, Global.Score, Global.SwirlingObjects, Global.WolfSpeed));
            Assert.True(Global.IsLevelSelectUnlocked);
        }

        [Fact]
        public void ScoreShowsOneDigitPerPlaceUnitsRightmost()
        {
            Reset();
            Global.Score = 1234;
            var scene = new Scene();
            scene.Add(new Score(80, 5));
            Play(scene, "*3\n");
            // Only the Numbers at Y 5 belong to this readout; c is the glyph each one shows.
            var places = scene.GetEntities<Numbers>().Where(n => n.Y == 5).ToDictionary(n => n.X, n => n.c);
            // The places are 20 px apart. 1234 fills the four rightmost places, 290 to 350, and
            // leaves 270 blank.
            Assert.Equal(new[] { "", "1", "2", "3", "4" }, new[] { 270f, 290, 310, 330, 350 }.Select(x => places[x]));

            // a shorter score blanks the places the longer one used
            Global.Score = 123456;
            More("*2\n");
            Global.Score = 5;
            More("*2\n");
            places = scene.GetEntities<Numbers>().Where(n => n.Y == 5).ToDictionary(n => n.X, n => n.c);
            // 123456 used six places, from 250 to 350. After the score becomes 5, 250 and 270 are
            // blank again, and 350 shows 5.
            Assert.Equal(new[] { "", "", "5" }, new[] { 250f, 270, 350 }.Select(x => places[x]));
        }
    }
}
