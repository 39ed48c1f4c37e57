/*
 * Starts the built game as a separate process for each test through GameRun.Run, feeds it a script
 * of input lines, and checks the sound, scene and entity lines it prints. The route constants
 * build on one another: ToOutside replays ToFarmHouse first and ToShips replays ToOutside, so
 * changing an early route shifts every later test that starts from it. Tree and Bomb append click
 * sequences to a route, and GameRun.Counter turns the HUD's digit glyphs back into numbers. No
 * state carries over between tests, since every run is a fresh process.
 */
using System.Linq;
using System.Text;
using Xunit;
using static CyreNex.Tests.GameRun;

namespace CyreNex.Tests
{
    // One run of the game per job, from the title screen, with an input script.
    public class JobTests
    {
        // Title → Bedroom, up the stairs, take the wagon from the old man, out of the farmhouse door:
        // the girl stands outside at (609,375) beside a blue cat.
        const string ToFarmHouse = "Enter\nW *20\nMouseLeft\n";
        /// <summary>
        /// From the farmhouse spawn, the first MouseLeft after D *60 and S *30 is the click on the
        /// old man that ClickOnOldManGivesWagon checks; the second walk and click take her out
        /// through the door.
        /// </summary>
        const string ToOutside = ToFarmHouse + "D *60\nS *30\nMouseLeft\nD *30\nS *80\nMouseLeft\n";
        // From the outside spawn to (198,240): the camera rests at 0,0 over five ships.
        const string ToShips = ToOutside + "A *137\nW *45\n";

        /// <summary>
        /// Points the mouse at (620,120) and clicks the given number of times. Each MouseLeft is
        /// followed by an empty line, a frame without the button, so the presses stay apart: three
        /// of them give three PunchTree sounds and a click count of 3 in TreeClickCounts.
        /// </summary>
        static string Tree(int clicks) =>
            "@620,120\n" + string.Concat(Enumerable.Repeat("MouseLeft\n\n", clicks));

        // Click the bomb icon, then the map at screen x,y, and let the explosion play out.
        static string Bomb(int x, int y) => $"@690,240 MouseLeft\n@{x},{y}\nMouseLeft\n*60\n";

        [Fact]
        public void EnterOnTitleStartsBedroom()
        {
            // Three idle frames on the title, Enter, then two frames for the Bedroom scene to
            // start.
            string o = Run("*3\nEnter\n*2\n");
            // The three lines must come in this order with nothing between them, so the girl's
            // line sounds between the two scene changes.
            Assert.Contains("scene TitleScreen\nsound assets/sfx/girlILoveMyFarm.ogg\nscene Bedroom\n", o);
        }

        [Fact]
        public void GirlWalksWallStopsHerCameraFollows()
        {
            // From (590,480): up 60, down 30, right 30, then left into the wall at x 480..512.
            string o = Run("Enter\nW *20\nS *10\nD *10\nA *60\n");
            // Taking the comment's 60 px for W *20 as 3 px a frame, A *60 would carry her from x
            // 620 to 440; the wall holds her at 519.
            Assert.Contains("screen Bedroom camera 259,210", o);
            Assert.Contains("Player 519,450 assets/gfx/entities/player.png anim walkLeft", o);
        }

        [Fact]
        public void OldManWalksWithArrowKeys()
        {
            // No Enter is given, so the run stays on the title screen and the old man moves there
            // with the arrow keys.
            string o = Run("Right *10\nDown *5\n");
            // The trailing space makes the position match whole, so a longer number such as
            // 390,2550 would not pass.
            Assert.Contains("Oldman 390,255 ", o);
        }

        [Fact]
        public void StairsAndClickGoBetweenBedroomAndFarmHouse()
        {
            // After the stairs, D *12 and a click take her back down, so the scenes run Bedroom,
            // InsideFarmHouse, Bedroom, with the old man's line printed before the farmhouse
            // starts.
            string o = Run(ToFarmHouse + "D *12\nMouseLeft\n*2\n");
            Assert.Contains("scene Bedroom\nsound assets/sfx/oldManPleaseTakeMyWagon.ogg\nscene InsideFarmHouse\nscene Bedroom\n", o);
            Assert.Contains("Player 683,406 ", o);
        }

        [Fact]
        public void DoorsAndClickGoBetweenFarmHouseAndOutside()
        {
            // Once outside: 30 idle frames, then W *5 and a click on the door take her back in.
            string o = Run(ToOutside + "*30\nW *5\nMouseLeft\n*2\n");
            Assert.Contains("sound assets/sfx/dooropen.ogg\nsound assets/sfx/girlGadZooks.ogg\nscene Outside\n", o);
            // Everything printed before the first screen dump must end with the door sound and the
            // InsideFarmHouse scene, so the trip back in is the last scene change of the run.
            Assert.EndsWith("sound assets/sfx/dooropen.ogg\nscene InsideFarmHouse", o.Substring(0, o.IndexOf("\nscreen ")));
            Assert.Contains("Player 800,500 ", o);
        }

        [Fact]
        public void ClickOnOldManGivesWagon()
        {
            // The same moves as ToOutside up to its first click, the one on the old man; two more
            // frames let the wagon sprite show.
            string o = Run(ToFarmHouse + "D *60\nS *30\nMouseLeft\n*2\n");
            Assert.Contains("sound assets/sfx/girlHowIsThisGoinaHelpMe.ogg", o);
            Assert.Contains("Player 695,304 assets/gfx/entities/playerWagon.png", o);
        }

        [Fact]
        public void RightMouseRaisesWagon()
        {
            // A single D frame turns her right before five frames of the right button, so the
            // wagon and her animation both face right.
            string o = Run(ToFarmHouse + "D *60\nS *30\nMouseLeft\nD\nMouseRight *5\n");
            Assert.Contains("sound assets/sfx/wagonHoldUp.ogg", o);
            // The raised wagon sits 10 px above her: y 294 against her 304, at the same x of 698.
            Assert.Contains("RedWagon 698,294 assets/gfx/entities/redWagon.png anim guardRight", o);
            Assert.Contains("Player 698,304 assets/gfx/entities/playerWagon.png anim defendRight", o);
        }

        [Fact]
        public void TreeClickCountsAddsSapFlashesDropsLeaves()
        {
            string o = Run("Enter\n" + Tree(3));
            Assert.Equal(3, o.Split('\n').Count(l => l == "sound assets/sfx/PunchTree.ogg"));
            // The clicks counter at (550,4) has 15 places 8 px apart, so its units digit is the
            // rightmost place, at x 662.
            Assert.Equal("3", Counter(o, 550, 4));
            // The sap counter at (570,190): three clicks at 100 sap each give 300.
            Assert.Equal("300", Counter(o, 570, 190));
            Assert.Contains("ClickyBackground ", o);
            Assert.Contains("Leaves ", o);

            // Enough clicks show every one of the six leaves.
            string many = Run("Enter\n" + Tree(60));
            for (int i = 1; i <= 6; i++)
                Assert.Contains("assets/gfx/entities/leaves.png anim main" + i + " ", many);
        }

        [Fact]
        public void HudShowsScoreClicksSapBombsHealth()
        {
            // The raised wagon sends the cat's first shot back (+5), then 12 clicks: 1200 sap is one
            // bomb and 200 sap.
            string o = Run(ToOutside + "MouseRight *100\n" + Tree(12));
            // Of the 1200 sap, 1000 made the bomb that the counter at (540,220) shows and 200
            // remain; health at (130,4) stays 10 because the wagon took the shot.
            Assert.Equal("5", Counter(o, 350, 4));
            Assert.Equal("12", Counter(o, 550, 4));
            Assert.Equal("200", Counter(o, 570, 190));
            Assert.Equal("1", Counter(o, 540, 220));
            Assert.Equal("10", Counter(o, 130, 4));
        }

        [Fact]
        public void SapBarTurnsSapIntoBombs()
        {
            // Eleven clicks make 1100 sap, so the bar fills once: one bomb and 100 sap left, which
            // the indicator shows as anim 1 while the bomb icon turns on.
            string o = Run("Enter\n" + Tree(11));
            Assert.Contains("SapIndicator 900,420 assets/gfx/ui/sapIndicator.png anim 1 ", o);
            Assert.Contains("SapBombs 1000,460 assets/gfx/ui/SappBombs.png anim on", o);
            Assert.Equal("1", Counter(o, 540, 220));
        }

        [Fact]
        public void BombExplosionKillsCatsAndDamagesShips()
        {
            // Cats have beamed down beside the ships (four cats in view); the blast at (250,300)
            // reaches three ships and one cat.
            string o = Run(ToShips + Tree(10) + "*800\n" + Bomb(250, 300));
            Assert.Contains("sound assets/sfx/sappExplosion.ogg", o);
            Assert.Contains("sound assets/sfx/catDeath.ogg", o);
            // Four cats were in view, less the one the blast killed.
            Assert.Equal(3, o.Split('\n').Count(l => l.StartsWith("BlueCat ")));
            // Each ship prints its health as text: the ship at 283,318 took one hit and shows 3,
            // while the one at 90,69 was outside the blast and keeps 4.
            Assert.Contains("CatShipSpawner 283,318 assets/gfx/entities/CatShipSpawners.png anim idle frame 0 text \"3\"", o);
            Assert.Contains("CatShipSpawner 90,69 assets/gfx/entities/CatShipSpawners.png anim idle frame 0 text \"4\"", o);
            // A score of 5 is the one cat killed, the same 5 that the deflected kill in
            // HudShowsScore gives.
            Assert.Equal("5", Counter(o, 350, 4));
        }

        [Fact]
        public void BlueCatChasesAndShoots()
        {
            // The girl steps 180 px left, out of reach; the cat follows her to 200 px and fires.
            string o = Run(ToOutside + "A *60\n*400\n");
            string cat = Line(o, "BlueCat ");
            // The second token holds "x,y"; only the x part is read, with the invariant culture.
            float x = float.Parse(cat.Split(' ')[1].Split(',')[0], System.Globalization.CultureInfo.InvariantCulture);
            Assert.InRange(x, 620, 640); // from 700 to about 200 px from her at 429
            Assert.Contains("anim shootRight", cat);
            // Her hurt sound must be followed directly by a sound whose name starts with wurgely.
            Assert.Contains("sound assets/sfx/ow.ogg\nsound assets/sfx/wurgely", o);
        }

        [Fact]
        public void ShipsBeamDownCats()
        {
            // 900 idle frames on the ship screen give a ship's spawn timer time to run out.
            string o = Run(ToShips + "*900\n");
            Assert.Contains("sound assets/sfx/beamdown.ogg", o);
            Assert.Contains("BlueCat 110,89 ", o); // ship (90,69) + 20
        }

        [Fact]
        public void BulletsCostHealth()
        {
            // Standing 60 frames outside lets the cat's first shot land, so health drops from 10
            // to 9.
            string o = Run(ToOutside + "*60\n");
            Assert.Contains("sound assets/sfx/ow.ogg", o);
            Assert.Equal("9", Counter(o, 130, 4));
        }

        [Fact]
        public void RaisedWagonDeflectsBulletsThatKillCats()
        {
            // With the button held for 100 frames the shot comes back and kills the cat, so no
            // BlueCat line is left, the score is 5 and health stays 10.
            string o = Run(ToOutside + "MouseRight *100\n");
            Assert.Contains("sound assets/sfx/wagonhit", o);
            Assert.Contains("sound assets/sfx/catDeath.ogg", o);
            Assert.DoesNotContain("BlueCat ", o);
            Assert.Equal("5", Counter(o, 350, 4));
            Assert.Equal("10", Counter(o, 130, 4));
        }

        [Fact]
        public void ShipDiesAfterFourExplosions()
        {
            // Tree(20) gives 2000 sap, two bombs, and each of the four rounds adds three more
            // clicks before a blast at (250,150).
            var s = new StringBuilder(ToShips + Tree(20));
            for (int i = 0; i < 4; i++) s.Append(Tree(3) + Bomb(250, 150));
            string o = Run(s.ToString());
            Assert.Contains("sound assets/sfx/girlHaHaHaHaHaHaHaHaHa.ogg", o);
            // The ships at 90,69 and 303,96 are gone, while the one at 304,321, out of that
            // blast's reach, stays; the score of 100 is 50 for each of the two kills, the amount
            // RuleTests checks.
            Assert.DoesNotContain("CatShipSpawner 90,69 ", o);
            Assert.DoesNotContain("CatShipSpawner 303,96 ", o);
            Assert.Contains("CatShipSpawner 304,321 ", o);
            Assert.Equal("100", Counter(o, 350, 4));
        }

        [Fact]
        public void NoShipsLeftWinsEnterGoesToTitle()
        {
            // Six blasts, four times each, reach all twelve ships; the girl walks the camera between them.
            var s = new StringBuilder(ToOutside + "A *137\nW *45\n" + Tree(40));
            // Each call adds four rounds of two tree clicks and a blast at the same screen point,
            // the four hits a ship needs.
            void Four(int x, int y) { for (int i = 0; i < 4; i++) s.Append(Tree(2) + Bomb(x, y)); }
            Four(250, 150);
            Four(250, 300);
            s.Append("S *160\n");
            Four(301, 320);
            s.Append("D *154\n");
            Four(440, 320);
            s.Append("D *110\n");
            Four(430, 234);
            s.Append("W *250\n");
            Four(480, 100);
            // After the last blast: five frames for the win to show, Enter, then two frames for
            // the title.
            string o = Run(s + "*5\nEnter\n*2\n");
            Assert.Contains("sound assets/sfx/girlWhatDidYouKnew.ogg\nscene WinScreen\nscene TitleScreen\n", o);
        }

        [Fact]
        public void NoHealthLosesEnterGoesToTitle()
        {
            // 2000 idle frames outside let the cat's shots use up all ten health; Enter on the
            // LoseScreen then returns to the title.
            string o = Run(ToOutside + "*2000\nEnter\n*2\n");
            Assert.Contains("sound assets/sfx/girlDeath.ogg\nsound assets/sfx/oldManSlowLaugh.ogg\nscene LoseScreen\nscene TitleScreen\n", o);
        }

        [Fact]
        public void MMutesAndUnmutes()
        {
            // The mouse rests on the tree while M is pressed; a click, 30 idle frames, a second M
            // and a second click follow.
            string o = Run("Enter\n@620,120 M\nMouseLeft\n*30\nM\nMouseLeft\n\n");
            // A single PunchTree follows both click sounds with nothing between them, so the tree
            // click made between the two M presses printed no punch.
            Assert.Contains("scene Bedroom\nsound assets/sfx/click.ogg\nsound assets/sfx/click.ogg\nsound assets/sfx/PunchTree.ogg\n", o);
        }
    }
}
