/*
 * In-process xUnit checks of the game's rules: the tag values, the sniper count on the HUD, lose
 * and win screen resets, the score cost of a civilian, boss contact damage, camera clamping and
 * the sound pool. Every test except the first calls NewGame, which rebuilds Global.GAME and the
 * player session with the buttons the tests press. Each test then drives a scene's Update by hand
 * or runs the game loop from a console input script. Because state lives in Global statics, each
 * test sets the values it later asserts on before it acts.
 */
using System;
using System.IO;
using LOoSE_sLOTS.entities;
using LOoSE_sLOTS.objects;
using LOoSE_sLOTS.UI;
using LOoSE_sLOTS.Utilities;
using Otter;
using Xunit;

namespace LOoSE_sLOTS.Tests
{
    // In-process tests of the rules the jobs rest on. They share the game's statics, so they run
    // one after another in this class.
    public class RuleTests
    {
        // The game as Program.Main sets it up, without starting it.
        static void NewGame()
        {
            // Relative paths the game opens then resolve against the test build output.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            Global.GAME = new Game("LOoSE sLOTS", 720, 480, 60, false);
            Global.PlayerSession = Global.GAME.AddSession("Player");
            // Registers the names that the later Controller.Button lookups use, such as "Start"
            // and "R".
            foreach (string b in new[] { "Start", "W", "A", "S", "D", "R", "E", "X", "LeftMouseClick", "RightMouseClick" })
                Global.PlayerSession.Controller.AddButton(b);
            // The sounds dictionary is static and outlives each NewGame, so the manager is built
            // only on the first call.
            if (SoundManager.sounds.Count == 0) new SoundManager();
        }

        [Fact]
        public void TagsMatchTheTagsOtherCodeTestsAndCasts()
        {
            Assert.Equal((int)Global.Type.SLOTMACHINE, Global.SLOT_MACHINE);
            Assert.Equal(7, Global.PICKUPTRUCK);
            Assert.Equal((int)Global.Type.SNIPER, (int)Global.Collider.Enemy);
            Assert.Equal(0, Global.COLLIDABLE);
            Assert.Equal(Global.COLLIDABLE, (int)Global.Collider.Item);
            Assert.NotEqual(Global.COLLIDE_WITH_PC, Global.PCHIDDEN);
            Assert.NotEqual(Global.SLOT_MACHINE, Global.SLOT_MACHINES);
            // Numbers and DeadBoss each carry exactly one collider tag, their own Type value.
            Assert.Equal(new[] { (int)Global.Type.NUMBERS }, new Numbers(0, 0, "a", Color.White).Collider.Tags);
            Assert.Equal(new[] { (int)Global.Type.DEADBOSS }, new DeadBoss(0, 0, 0).Collider.Tags);
        }

        [Fact]
        public void SnipersRowShowsTheCountRightAligned()
        {
            NewGame();
            var scene = new Scene();
            Global.GAME.Scenes.Push(scene);
            var row = scene.Add(new SnipersUI(270, 5));
            row.Added();
            Global.NumberOfSnipers = 16;
            row.Update();
            // For 16, the tens and units places show "1" and "6" and the hundreds place stays
            // blank.
            Assert.Equal(new[] { "", "1", "6" }, new[] { row.place_hundreds.c, row.place_tens.c, row.place_units.c });
            Global.NumberOfSnipers = 8;
            row.Update();
            // For 8, the tens place is also blank, so leading places show "" rather than "0".
            Assert.Equal(new[] { "", "", "8" }, new[] { row.place_hundreds.c, row.place_tens.c, row.place_units.c });
        }

        [Fact]
        public void LoseAndWinScreensResetTheRunAndRRefillsTheCoins()
        {
            NewGame();
            var buttons = Global.PlayerSession.Controller;
            foreach (Scene screen in new Scene[] { new LoseScreen(), new WinScreen() })
            {
                Global.GAME.Scenes.Push(screen);
                Global.BossHealth = -3;
                Global.PlayerHealth = 0;
                Global.score = 5;
                // The press is held for one Update only, and is cleared right after so later
                // updates don't see it.
                buttons.Button("Start").Pressed = true;
                screen.Update();
                buttons.Button("Start").Pressed = false;
                // Both screens set boss and player health back to 100 and the score to 0 after a
                // single Start press.
                Assert.Equal((100, 100, 0), (Global.BossHealth, Global.PlayerHealth, Global.score));
            }

            var lose = new LoseScreen();
            Global.GAME.Scenes.Push(lose);
            Global.PlayerHealth = 0;
            Global.score = 7;
            buttons.Button("R").Pressed = true;
            lose.Update();
            buttons.Button("R").Pressed = false;
            // R on the lose screen refills player health to 100 but leaves the score at 7.
            Assert.Equal((100, 7), (Global.PlayerHealth, Global.score));
        }

        [Fact]
        public void KillingACivilianCostsScore()
        {
            NewGame();
            var scene = new Scene();
            Global.GAME.Scenes.Push(scene);
            Global.score = 0;
            Global.CiviliansKilled = 0;
            scene.Add(new Civilian(100, 100)).Destroy();
            // One destroyed civilian takes the score from 0 to -1 and CiviliansKilled from 0 to 1.
            Assert.Equal((-1, 1f), (Global.score, Global.CiviliansKilled));
        }

        [Fact]
        public void TheBossHitsOnceEveryFiftyFramesWhileItTouchesThePlayer()
        {
            NewGame();
            var scene = new Scene();
            scene.Add(new Player(300, 300));
            // Player and boss start at the same point, so they touch from the first frame.
            scene.Add(new Boss(300, 300));
            Global.GAME.FirstScene = scene;
            Global.PlayerHealth = 100;
            TextWriter stdout = Console.Out;
            // The game loop reads its input script from Console.In, and "*60" lets 60 frames pass.
            Console.SetIn(new StringReader("*60\n"));
            Console.SetOut(new StringWriter());
            try { Global.GAME.Start(); }
            finally { Console.SetOut(stdout); }
            // Over those 60 frames of contact, health falls from 100 to 98.
            Assert.Equal(98, Global.PlayerHealth);
        }

        [Fact]
        public void CameraKeepsAMapSmallerThanTheViewAtTheTopLeft()
        {
            NewGame();
            var scene = new Scene();
            Global.GAME.Scenes.Push(scene);
            scene.Add(new LOoSE_sLOTS.utilities.Camera(0, 2)).AdjustToPlayer(400, 300, 200, 150);
            // When the camera is given 400,300 and 200,150, it stays at 0,0 instead of moving.
            Assert.Equal((0f, 0f), (scene.CameraX, scene.CameraY));
        }

        [Fact]
        public void SoundPoolPlaysACopyWhileTheFirstIsPlaying()
        {
            NewGame();
            SoundManager.PlayRequestedSound("_smash");
            SoundManager.PlayRequestedSound("_smash");
            Assert.True(SoundManager.sounds["_smash"].IsPlaying);
            // The second request finds "_smash" still playing, so it starts the copy "_smash1".
            Assert.True(SoundManager.sounds["_smash1"].IsPlaying);
            // "_smash2" stays idle because only two requests were made.
            Assert.False(SoundManager.sounds["_smash2"].IsPlaying);
        }
    }
}
