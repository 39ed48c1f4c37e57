/*
 * Drives Global's static fields and single entities directly instead of a whole game run. Each
 * test first sets every Global value it reads, because those fields outlive a test and all tests
 * share them. Play builds a new Game, player session and left-click binding around a given scene,
 * points console input at the script, discards the output, and restores only the output
 * afterwards. A scene passed to Play more than once keeps its entities, so later runs start from
 * what the earlier ones left.
 */
using System;
using System.IO;
using System.Linq;
using CyreNex.entities;
using CyreNex.UI;
using Otter;
using Xunit;

namespace CyreNex.Tests
{
    // The rules the jobs rest on, run in-process. Global is static, so these run one after another.
    public class RuleTests
    {
        // Runs a scene headless for the frames of the script, with the left mouse button the game binds.
        static void Play(Scene scene, string script)
        {
            // A new Game and session on each call, with the LeftMouseClick button bound under the
            // name that the game code looks up.
            Global.GAME = new Game("test", 720, 480, 60, false);
            Global.PlayerSession = Global.GAME.AddSession("Player");
            Global.PlayerSession.Controller.AddButton("LeftMouseClick");
            Global.PlayerSession.Controller.Button("LeftMouseClick").AddMouseButton(MouseButton.Left);
            Global.GAME.FirstScene = scene;
            TextWriter stdout = Console.Out;
            // Console.In stays on this reader after Play returns; the next Play replaces it.
            Console.SetIn(new StringReader(script));
            Console.SetOut(new StringWriter());
            // The finally puts stdout back even when the game throws, so the test runner's own
            // output is not lost.
            try { Global.GAME.Start(); }
            finally { Console.SetOut(stdout); }
        }

        [Fact]
        public void RunClicksAddsIncreaserOncePerClick()
        {
            // Clicks starts at 0 so that the first call has no click to count, although once is
            // set.
            Global.Clicks = 0; Global.SapBar = 1; Global.Increaser = 100; Global.SapCollected = 0; Global.once = true;
            Global.RunClicks();
            Assert.Equal(0, Global.SapCollected); // no click yet
            Global.Clicks = 1;
            // The first call on click 1 adds 100; the second call on the same count adds nothing
            // more, leaving 100.
            Global.RunClicks();
            Global.RunClicks();
            Assert.Equal(100, Global.SapCollected); // once per click, however many frames
            // A new click with once rearmed and Increaser 200 adds 200 to the 100 already there:
            // 300.
            Global.Clicks = 2; Global.once = true; Global.Increaser = 200;
            Global.RunClicks();
            Assert.Equal(300, Global.SapCollected);
        }

        [Fact]
        public void FullSapBarsBecomeBombs()
        {
            Global.SapBombs = 0; Global.SapCollected = 999;
            // 999 is one short of a bar of 1000, so nothing converts.
            SapIndicator.FillBar();
            Assert.Equal((999, 0), (Global.SapCollected, Global.SapBombs));
            Global.SapCollected = 2500;
            // 2500 holds two whole bars and leaves 500, so a single call converts as many bars as
            // fit, not just one.
            SapIndicator.FillBar();
            Assert.Equal((500, 2), (Global.SapCollected, Global.SapBombs));
        }

        [Fact]
        public void CounterPutsUnitsRightmostAndBlanksUnusedPlaces()
        {
            var scene = new Scene();
            var clicks = scene.Add(new Clicks(550, 4));
            // 1234 fills four places; the fifth stays blank rather than showing 0.
            Global.Clicks = 1234;
            Play(scene, "\n");
            Assert.Equal(new[] { "4", "3", "2", "1", "" },
                new[] { clicks.place_units.c, clicks.place_tens.c, clicks.place_hundreds.c, clicks.place_thousands.c, clicks.place_tenThousands.c });
            // Places run 8 px apart from the counter's x of 550: the hundred-trillions place,
            // leftmost of the 15, sits at 550, the units at 550 + 14 × 8 = 662 and the tens at
            // 654.
            Assert.Equal((662f, 654f, 550f), (clicks.place_units.X, clicks.place_tens.X, clicks.place_hunTrillions.X));
            Global.Clicks = 7;
            // Running the same entity again with 7 checks that the places left over from 1234 are
            // cleared.
            Play(scene, "\n");
            Assert.Equal(("7", "", ""), (clicks.place_units.c, clicks.place_tens.c, clicks.place_thousands.c));
        }

        [Fact]
        public void CountersBlankTheHundredThousandsWhenTheValueShrinks()
        {
            var scene = new Scene();
            var clicks = scene.Add(new Clicks(550, 4));
            var score = scene.Add(new Score(350, 4));
            // Seven digits for clicks and six for score, so both fill the hundred-thousands place.
            Global.Clicks = 1234567; Global.score = 123456;
            Play(scene, "\n");
            Global.Clicks = 42; Global.score = 7;
            // Shrinking to two digits and one digit must blank that place again.
            Play(scene, "\n");
            Assert.Equal(("2", "4", ""), (clicks.place_units.c, clicks.place_tens.c, clicks.place_hunThousands.c));
            Assert.Equal(("7", ""), (score.place_units.c, score.place_hunThousands.c));
            Global.score = 1234567;
            Play(scene, "\n");
            // Five digits after seven: ten-thousands shows 1 and hundred-thousands must be blank.
            Global.score = 12345;
            Play(scene, "\n");
            Assert.Equal(("1", ""), (score.place_tenThousands.c, score.place_hunThousands.c));
        }

        [Fact]
        public void SpendingABombArmsShipsAndSpeedsTheBarBelowEight()
        {
            var scene = new Scene();
            var ship = scene.Add(new CatShipSpawner(100, 100));
            scene.Add(new SapBombs(670, 220));
            // once is cleared first, so the assert below shows that spending the bomb set it.
            ship.once = false;
            Global.SapBombs = 3; Global.Increaser = 100; Global.SapBar = 1;
            // The first line moves the mouse onto the bomb icon placed at (670,220), the second
            // clicks there, and the empty line adds one more frame.
            Play(scene, "@690,240\n@690,240 MouseLeft\n\n");
            // With 3 bombs, fewer than eight, spending one raises Increaser from 100 to 200 and
            // sets SapBar to 0.
            Assert.Equal((2, 200, 0), (Global.SapBombs, Global.Increaser, Global.SapBar));
            Assert.True(ship.once);
            Assert.Single(scene.GetEntities<ActualSapBomb>());
            scene.GetEntities<ActualSapBomb>()[0].RemoveSelf(); // dropped, so the icon hands out the next one

            // eight or more left: the bar keeps its pace
            Global.SapBombs = 9; Global.SapBar = 1;
            Play(scene, "@690,240\n@690,240 MouseLeft\n\n");
            // 9 bombs go to 8; Increaser keeps 200 and SapBar keeps its 1.
            Assert.Equal((8, 200, 1), (Global.SapBombs, Global.Increaser, Global.SapBar));

            Global.SapBombs = 0;
            // With no bombs a click spends nothing, and SapBombs does not go below 0.
            Play(scene, "@690,240\n@690,240 MouseLeft\n\n");
            Assert.Equal(0, Global.SapBombs); // no bomb, nothing spent
        }

        [Fact]
        public void EachExplosionCostsAShipOneHealthAndTheFourthKillsIt()
        {
            // A spawn timer of 0 keeps the ship beaming cats, so the killing blast lands while it beams.
            Global.SpawnCatTimerMin = 700; Global.SpawnCatTimerMax = 900; Global.SpawnCatTimer = 0;
            // Score and ship count start from known values, so the kill's increments can be
            // checked exactly.
            Global.score = 0; Global.NumberOfShips = 12;
            var scene = new Scene();
            var ship = scene.Add(new CatShipSpawner(0, 0));
            // The ship's health is read from its single Text graphic.
            string Health() => ship.Graphics.OfType<Text>().Single().String;
            for (int hit = 1; hit <= 4; hit++)
            {
                // a blast whose box (x -249..1) touches only the ship's left edge, not the cats it beams
                ship.once = true;
                scene.Add(new SappExplosion(-449, -100));
                // 55 frames for each blast to play out and hit.
                Play(scene, "*55\n");
                // Health reads 3, 2 and 1 after the first three hits; after the fourth there is no
                // ship left to read.
                if (hit < 4) Assert.Equal((4 - hit).ToString(), Health());
            }
            Assert.Empty(scene.GetEntities<CatShipSpawner>());
            // The kill adds 50 to the score and lowers the ship count from 12 to 11.
            Assert.Equal((50, 11), (Global.score, Global.NumberOfShips));
            // Both bounds of the cat spawn timer drop by 40: 700 to 660 and 900 to 860.
            Assert.Equal((660, 860), (Global.SpawnCatTimerMin, Global.SpawnCatTimerMax));
            // Rand.Int never returns its max, so 860 can't be drawn and 859 is the top of the
            // range.
            Assert.InRange(Global.SpawnCatTimer, 660, 859); // the ships left draw from the lowered range
        }
    }
}
