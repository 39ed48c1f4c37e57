/*
 * Drives the built game from its menu, one fresh process per test, and checks the last screen it
 * prints: scene, sound and music lines, entity lines found with Shown, and HUD numbers read back
 * with Readout. Script clicks are screen coordinates, and the camera sits 360,240 up and left of
 * the player. With the player at its start of 1440,800, a click at 360,240 lands on the player and
 * one at 300,240 lands at 1380,800. The Economy script is shared by the troop, combat and win
 * tests.
 */
using System.Linq;
using Xunit;
using static PenniesAreGold_.Tests.GameRun;

namespace PenniesAreGold_.Tests
{
    // One run of the game per job, from the menu on.
    public class JobTests
    {
        // Enter starts the level; three mining facilities are bought (cooldowns 4, 8, 16: score 28) and
        // put down on the player, who collects their pennies; then a troop building is bought and put
        // down right of the player.
        const string Economy = "Enter\n@25,25\nMouseLeft\n*4\n@360,240\nMouseLeft\n\n@25,25\nMouseLeft\n*2\n@360,240\nMouseLeft\n*8\n"
            + "@25,25\nMouseLeft\n*2\n@360,240\nMouseLeft\n*300\n@70,25\nMouseLeft\n*2\n@420,240\nMouseLeft\n";

        [Fact]
        public void MenuShowsItsTextTheRollingPennyAndFallingPennies()
        {
            string[] o = Run("*100\n");
            // After 100 frames the menu shows 72 number glyphs, a spinning penny at 195,270 and
            // more than 20 falling MenuPenny entities.
            Assert.Equal("screen Menu camera 0,0", o.First(l => l.StartsWith("screen")));
            Assert.Equal(72, Shown(o, "Numbers").Length);
            Assert.Contains("Penny 195,270 assets/gfx/objects/penny.png anim spin frame 4", o);
            Assert.True(Shown(o, "MenuPenny").Length > 20);
        }

        [Fact]
        public void EnterOrRStartsTheLevel()
        {
            // Either key moves from Menu to LevelOne within two frames.
            Assert.Contains("scene LevelOne", Run("Enter\n*2\n"));
            Assert.Contains("scene LevelOne", Run("R\n*2\n"));
        }

        [Fact]
        public void WasdMovesThePlayerAndTheCameraAndTheSolidLayerStopsIt()
        {
            string[] o = Run("Enter\nW *20\nA *20\nD *100\n");
            // The player ends at 1592,740 and the camera sits 360,240 up and left of it, at
            // 1232,500.
            Assert.Contains("Player 1592,740 assets/gfx/objects/player.png", o);
            Assert.Contains("screen LevelOne camera 1232,500", o);
        }

        [Fact]
        public void MusicPlaysAndMOrAClickMutesAndUnmutes()
        {
            string[] muted = Run("Enter\n*2\nM\n*40\n");
            // The muted run shows only the first music line and one click.
            Assert.Equal(new[] { "music assets/sfx/music/LD40SongAttempt2.ogg", "sound assets/sfx/CLICK.ogg" },
                muted.Where(l => l.Contains("music") || l.Contains("CLICK")).ToArray());
            Assert.Contains("anim off", Shown(muted, "NoSound").Single());
            // Clicking the sound icon at 705,20 unmutes it: a second music line appears and
            // NoSound turns back on.
            string[] back = Run("Enter\n*2\nM\n*40\n@705,20\nMouseLeft\n*2\n");
            Assert.Equal(2, back.Count(l => l.StartsWith("music ")));
            Assert.Contains("anim on", Shown(back, "NoSound").Single());
        }

        [Fact]
        public void HudShowsBackdropScoreCoinsKillsAndCost()
        {
            string[] o = Run("Enter\nD *30\n");
            Assert.Contains("UpperUI 1167,560 assets/gfx/ui/backdropui.png", o);
            // The score uses 15 places and shows 00, as do the coins and kills on the rows at 20
            // and 36; the cost of 5 is read at two nearby offsets.
            Assert.Equal("00", Readout(o, 206, 4, 15));
            Assert.Equal("00", Readout(o, 206, 20));
            Assert.Equal("00", Readout(o, 206, 36));
            Assert.Equal("5", Readout(o, -29, 39));
            Assert.Equal("5", Readout(o, -30, 38));
        }

        [Fact]
        public void MineButtonDoublesItsCooldownAndPlacesFacilitiesThatYieldPennies()
        {
            // buy (4), place, buy again once ready (8), place, click again while cooling down: refused
            string[] o = Run("Enter\n@25,25\nMouseLeft\n*2\n@300,240\nMouseLeft\n\n@25,25\nMouseLeft\n\n@400,240\nMouseLeft\n\n@25,25\nMouseLeft\n*125\n");
            // Cooldowns 4 and 8 add up to a score of 12; the third click comes while the mine
            // button is cooling down and adds nothing.
            Assert.Equal("12", Readout(o, 206, 4, 15));
            // Clicks at screen x 300 and 400 land 60 px left and 40 px right of the player at
            // 1440.
            Assert.Contains("MiningFacility 1380,800 assets/gfx/objects/miningFacility.png", o);
            Assert.Contains("MiningFacility 1480,800 assets/gfx/objects/miningFacility.png", o);
            Assert.Contains("sound assets/sfx/pulse.ogg", o);
            Assert.Equal(2, Shown(o, "Penny").Length);
        }

        [Fact]
        public void PenniesSpinRollBounceOffWallsAndAreCollected()
        {
            // facilities on the player, at 1380,800 and inside the wall at 1610,800
            string[] o = Run("Enter\n@25,25\nMouseLeft\n*4\n@360,240\nMouseLeft\n\n@25,25\nMouseLeft\n*2\n@300,240\nMouseLeft\n*8\n"
                + "@25,25\nMouseLeft\n*2\n@530,240\nMouseLeft\n*400\n");
            // The third facility, from screen x 530, lands at 1610,800 inside the wall; three
            // pennies are collected and none is left on that spot.
            Assert.Contains("sound assets/sfx/niceClick.ogg", o);
            Assert.Equal("3", Readout(o, 206, 20));
            string[] pennies = Shown(o, "Penny");
            Assert.Contains(pennies, l => l.Contains("anim spin"));
            Assert.Contains(pennies, l => l.Contains("anim roll"));
            Assert.DoesNotContain(pennies, l => l.StartsWith("Penny 1610,800"));
        }

        [Fact]
        public void TroopButtonSpendsCoinsRaisesTheCostAndPlacesATroopBuilding()
        {
            string[] o = Run(Economy + "*130\n");
            // After Economy the score is 88 and the troop cost has gone from 5 to 6; the building
            // sits at 1500,800 from a click at 420.
            Assert.Equal("88", Readout(o, 206, 4, 15));
            Assert.Equal("6", Readout(o, -29, 39));
            Assert.Contains("TroopBuilding 1500,800 assets/gfx/objects/troopBuilding.png", o);
            // Shown matches the type name followed by a space, so TroopBuilding lines are not
            // counted among the two troops.
            Assert.Equal(2, Shown(o, "Troop").Length);
        }

        [Fact]
        public void TroopsFightEnemyTroopsAndEnemyDeathsCountAsKills()
        {
            string[] o = Run(Economy + "*1000\n");
            Assert.Contains("sound assets/sfx/shot.ogg", o);
            Assert.Contains(o, l => l.StartsWith("sound assets/sfx/death"));
            // Within 1000 frames troops fire, an enemy dies and the kills readout shows 1.
            Assert.Equal("1", Readout(o, 206, 36));
        }

        [Fact]
        public void DestroyingAllEnemyBuildingsShowsTheWinScreenWithScoreCoinsAndKills()
        {
            string[] o = Run(Economy + "*14000\n");
            Assert.Equal(new[] { "scene Menu", "scene LevelOne", "scene WinScreen" }, o.Where(l => l.StartsWith("scene")).ToArray());
            // Row joins the number glyphs on one screen row, selected by y; rows 185, 220 and 254
            // hold the score, coins and kills.
            string Row(int y) => string.Concat(Shown(o, "Numbers").Where(l => l.Split(' ')[1].EndsWith("," + y)).Select(l => l.Split(' ')[4]));
            Assert.Equal("88", Row(185));
            Assert.True(int.Parse(Row(220)) > 5);
            Assert.True(int.Parse(Row(254)) >= 40);
        }

        [Fact]
        public void EnemyFireKillsThePlayerAndTheLoseScreenLeadsToANewLevelOrTheMenu()
        {
            string[] o = Run("Enter\nW *190\n*2000\n");
            // Walking up for 190 frames into enemy fire and then waiting ends on the lose screen,
            // which shows six glyphs.
            Assert.Equal("screen LoseScreen camera 0,0", o.First(l => l.StartsWith("screen")));
            Assert.Equal(6, Shown(o, "Numbers").Length);
            string[] again = Run("Enter\nW *190\n*2000\nR\n*2\n");
            // R on the lose screen starts a fresh LevelOne with the player back at 1440,800, while
            // Enter returns to the Menu instead.
            Assert.Equal(new[] { "scene Menu", "scene LevelOne", "scene LoseScreen", "scene LevelOne" }, again.Where(l => l.StartsWith("scene")).ToArray());
            Assert.Contains("Player 1440,800 assets/gfx/objects/player.png", again);
            Assert.Equal("scene Menu", Run("Enter\nW *190\n*2000\nEnter\n*2\n").Last(l => l.StartsWith("scene")));
        }
    }
}
