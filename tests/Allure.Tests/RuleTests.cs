/*
 * Checks the rules the screen jobs rest on, using the same GameTest helpers and shared static game
 * state. Map records are written to a real map file, and the test watches them wait, scroll and
 * spawn with their script, powerup and difficulty-scaled health. Shots aimed where the ship stops
 * check armor damage, lives and level failure. The default save is checked for five alike slots
 * whose lists are not shared. A Timer whose handler re-arms it is checked to fire again.
 */
using System.IO;
using System.Linq;
using Allure.XmlClasses;
using GameSetup;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Allure.Tests
{
    /// <summary>The rules the jobs rest on: map records, damage, armor and lives, save data.</summary>
    public class RuleTests : GameTest
    {
        public RuleTests(GameFixture fixture) : base(fixture) { }

        /// <summary>
        /// Builds one map record in the loader's layout: the header, the type, the position twice,
        /// AI script, health, powerup and a final 0. For example, Record(0, "Scyde1", 300, -60, 2,
        /// 10, 3) gives those eight lines.
        /// </summary>
        static string Record(int n, string type, int x, int y, int ai, int health, int powerup) =>
            $"Enemy {n}\n{type}\n{x} {y}\n{x} {y}\n{ai}\n{health}\n{powerup}\n0\n";

        [Fact]
        public void MapRecordsWaitAboveTheScreenThenSpawnWithTheirScriptPowerupAndScaledHealth()
        {
            // map9 is overwritten with two records and restored in finally.
            const string map = "Content/Maps/map9.txt";
            byte[] kept = File.ReadAllBytes(map);
            // The near record at -60 is just above the screen, while the far one at -5000 cannot
            // arrive during the test.
            File.WriteAllText(map, Record(0, "Scyde1", 300, -60, (int)Enemy.AIScript.StrafeLeft, 10, (int)WeaponPowerupType.SpreadGun)
                + Record(1, "Thopter1", 500, -5000, (int)Enemy.AIScript.GotoRange, 40, 0));
            try
            {
                Begin(GameState.ButtonInfoScreen);
                StartLevel(9, Difficulty.Hard);

                EnemyFromFile near = EnemyFromFile.enemies[0], far = EnemyFromFile.enemies[1];
                Assert.Equal(2, EnemyFromFile.enemies.Count);
                // Waiting records keep the file's raw values: StrafeLeft as 2, SpreadGun as 3, and
                // health 10 before scaling.
                Assert.Equal(("Scyde1", new Vector2(300, -60), 2, 10, 3), (near.enemytype, near.pos, near.aiScript, near.health, near.weaponPowerup));
                Assert.Equal(("Thopter1", new Vector2(500, -5000)), (far.enemytype, far.pos));

                Player.Players[0].spawnPoint = new Vector2(640, 700); // a short entrance
                DismissDialog();
                Assert.True(FramesUntil(() => Enemy.Enemies.Count == 1, 400), "the near record never spawned");

                Enemy scyde = Enemy.Enemies[0];
                Assert.Equal(EnemyType.Scyde1, scyde.enemyType);
                Assert.Equal(Enemy.AIScript.StrafeLeft, scyde.aiScript);
                Assert.Equal(WeaponPowerupType.SpreadGun, scyde.weaponPowerupType);
                // 10 times 1.25 is 12.5, which becomes 12.
                Assert.Equal(12, scyde.health); // 10 on Hard's x1.25
                Assert.Same(far, Assert.Single(EnemyFromFile.enemies)); // still waiting,
                // The far record is still waiting but has moved, so every waiting record scrolls,
                // not just the near one.
                Assert.True(far.pos.Y > -5000); // but scrolling down
            }
            finally
            {
                File.WriteAllBytes(map, kept);
            }
        }

        /// <summary>Level 1 with no enemies (so the only shots are the test's), its entrance short.</summary>
        Player StartEmptyLevel(int level)
        {
            Begin(GameState.ButtonInfoScreen);
            StartLevel(level, Difficulty.Medium);
            // Clearing the waiting records before the dialog closes keeps any enemy from spawning
            // or firing.
            EnemyFromFile.enemies.Clear();
            Player.Players[0].spawnPoint = new Vector2(640, 700);
            DismissDialog();
            return Player.Players[0];
        }

        /// <summary>A still boss shot where the ship stops after its entrance.</summary>
        void Shoot(Player ship, int damage) =>
            new Projectile(Game.Content.Load<Texture2D>("Sprites//Projectiles//redbullet"),
                new Vector2(ship.Position.X, ship.spawnPoint.Y), ActorType.Boss, 0, 0f, 0f, damage, false, 0f);

        [Fact]
        public void EnemyShotsHurtAFifthLessPerArmorLevelRoundedToTheNearest()
        {
            Player ship = StartEmptyLevel(1);
            // Hurt is damage times (1 - armor/5), rounded. Damage 10 gives 8 at armor 1 and 4 at
            // armor 3, and 7 at armor 1 gives 5.6, which rounds to 6.
            foreach ((int armor, int damage, int hurt) in new[] { (0, 10, 10), (1, 10, 8), (3, 10, 4), (1, 7, 6) })
            {
                ship.playerEquipment.equippedArmor = armor;
                int before = ship.health;
                Shoot(ship, damage);
                // Waits until health changes, then checks the exact loss.
                Assert.True(FramesUntil(() => ship.health != before, 300), "the shot never hit");
                Assert.Equal(before - hurt, ship.health);
            }
        }

        [Fact]
        public void ALethalShotCostsALifeAndWithNoneLeftTheLevelFails()
        {
            Player ship = StartEmptyLevel(3);

            Shoot(ship, 1000);
            Assert.True(FramesUntil(() => ship.lives == 2, 400), "no life was spent"); // after the respawn wait
            // The respawned ship is back at full health.
            Assert.Equal(ship.maxHealth, ship.health);

            ship.lives = 0; // the last ship
            Shoot(ship, 1000);
            Assert.True(FramesUntil(() => ship.health <= 0, 100));
            Frames(2);
            Press(Keys.Enter); // "mission failed, press start"
            Assert.Equal(GameState.LevelCompleted, StateManager.currentState);
            Frames();
            Assert.Equal(2, Slot.levelSaveData.highestLevelCompleted); // reaching 3 had completed 2
            Assert.Equal(PlayerEquipment.startingMoney, ship.money); // and no bonus
        }

        [Fact]
        public void DefaultSaveHasFiveAlikeSlotsThatKeepTheirOwnPurchases()
        {
            SaveLoadXML.CreateAndLoadDefaultDataFile(PlayerIndex.One); // the trial start's data
            var slots = SaveLoadXML.saveData.saveDataStruct;

            Assert.Equal(950, SaveLoadXML.saveData.tileSafe);
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, slots.Select(s => s.saveSlotNumber));
            foreach (PlayerSaveDataStruct s in slots)
            {
                // Every slot starts with 500 money, ship 0, no level completed and -1 for the
                // hardest campaign difficulty beaten.
                Assert.Equal((500, 0, 0, -1), (s.playerMoney, s.playerShip, s.levelSaveData.highestLevelCompleted, s.levelSaveData.highestDifficultyBeatOnCampaign));
                Assert.Equal(new[] { 1, 0, 0, 0 }, s.unlockedArmor);
                Assert.Equal(new[] { 1, 0, 0, 0 }, s.unlockedShields);
                Assert.Equal(new[] { ("Front Gun", 500), ("Wing Guns", 2000) }, s.slot.Select(w => (w.name, w.unlockCost)));
                Assert.All(s.slot, w =>
                {
                    Assert.True(w.slotAvailable);
                    Assert.Equal((int)PlayerEquipment.PlayerWeaponType.None, w.currentWeapon);
                    Assert.Empty(w.purchasedWeapons);
                    Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, w.availableWeapons);
                    Assert.Equal(PlayerEquipment.weaponCost, w.weaponCost);
                });
            }

            // Changes slot 0's first weapon slot, armor and shields, then checks that no other
            // slot and not slot 0's second weapon slot changed. This shows the default lists are
            // not shared.
            slots[0].slot[0].purchasedWeapons.Add(1);
            slots[0].slot[0].availableWeapons.Remove(5);
            slots[0].unlockedArmor[1] = slots[0].unlockedShields[1] = 1;
            Assert.All(slots.Skip(1), s =>
            {
                Assert.Empty(s.slot[0].purchasedWeapons);
                Assert.Equal(6, s.slot[0].availableWeapons.Count);
                Assert.Equal((0, 0), (s.unlockedArmor[1], s.unlockedShields[1]));
            });
            Assert.Equal(6, slots[0].slot[1].availableWeapons.Count);

            slots[3].playerMoney = 777; // the player plays from the loaded slot
            // Load and SpawnPlayer read the slot named by loadedSaveFile; it is put back to 0
            // afterwards so the shared state returns to the first slot.
            SaveLoadXML.loadedSaveFile = 3;
            Player.Load();
            Player.SpawnPlayer(PlayerIndex.One);
            SaveLoadXML.loadedSaveFile = 0;
            Assert.Equal(777, Player.Players[0].money);
        }

        [Fact]
        public void ATimerWhoseHandlerResetsItFiresAgain()
        {
            var timer = new Timer(0.01f);
            int fired = 0;
            timer.ExpiredEvent += t => { fired++; t.ResetTimer(0.01f); };
            timer.StartTimer();
            var frame = new GameTime(System.TimeSpan.Zero, System.TimeSpan.FromMilliseconds(20));
            for (int i = 0; i < 6; i++) // counts down on one update, fires on the next
                timer.Update(frame);
            // A 10 ms timer updated six times by 20 ms: each firing needs one update to count down
            // and one to fire, so six updates give three firings, each re-armed by the handler.
            Assert.Equal(3, fired);
        }
    }
}
