/*
 * Tests for the CalsaTra plugin, run against the stubs in place of the game and its libraries.
 * Every test starts with Load, which removes Harmony patches, empties the static item and piece
 * lists, and deletes the config file or writes the given text into it. Load then adds the plugin
 * to a new object, so its Awake runs at once. The tests then check those lists, the private static
 * fields read through Static, or the config file on disk. The reload tests poll with WaitFor,
 * because the plugin rereads the file on another thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using BepInEx;
using BepInEx.Configuration;
using CalsaTra;
using HarmonyLib;
using ItemManager;
using PieceManager;
using ServerSync;
using UnityEngine;
using Xunit;
using static CalsaTra.CalsaTraPlugin;

namespace CalsaTra.Tests
{
    // One class, so that its tests run one after another: the plugin keeps static state.
    public class CalsaTraTests
    {
        private static readonly string ConfigFile;

        static CalsaTraTests()
        {
            // This runs before any Load, so the plugin's config lands under the test output
            // folder. ConfigFile must carry the same file name that the plugin writes and names in
            // its load error.
            Paths.ConfigPath = Path.Combine(AppContext.BaseDirectory, "BepInEx", "config");
            ConfigFile = Path.Combine(Paths.ConfigPath, "MelteTo.CalsaTra.cfg");
        }

        // Loads the plugin as BepInEx does, into a game that holds no earlier load's patches or lists.
        private static GameObject Load(string config = null)
        {
            // Removing patches under the plugin's Harmony id keeps an earlier test's hooks from
            // running again beside the ones this load adds.
            new Harmony("MelteTo.CalsaTra").UnpatchAll("MelteTo.CalsaTra");
            // The constructors append to these static lists, so without clearing them every count
            // such as 161 would grow with each test.
            Item.RegisteredItems.Clear();
            BuildPiece.RegisteredPieces.Clear();
            Directory.CreateDirectory(Paths.ConfigPath);
            // With no file, the plugin writes its defaults; a given config is written before the
            // plugin reads it.
            File.Delete(ConfigFile);
            if (config != null)
                File.WriteAllText(ConfigFile, config);
            GameObject manager = new("BepInEx_Manager");
            // The stub runs Awake inside AddComponent, so on return the plugin has registered its
            // config, items and pieces.
            manager.AddComponent<CalsaTraPlugin>();
            return manager;
        }

        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls every 50 ms for up to 10 s; the last assert checks once more, so a condition
            // that is never met fails the test.
            while (!condition() && watch.ElapsedMilliseconds < 10000)
                Thread.Sleep(50);
            Assert.True(condition());
        }

        /// <summary>
        /// Reads a private static field by its name; a renamed field makes GetField return null,
        /// and the call then throws.
        /// </summary>
        private static object Static(string field) => typeof(CalsaTraPlugin).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        [Fact]
        public void LoadingWritesTheSyncedConfig()
        {
            Load();

            string text = File.ReadAllText(ConfigFile);
            Assert.Contains("[1 - General]", text);
            // Expects the description line and the key line separated by a single \n.
            Assert.Contains("## On: The configuration is locked and can be changed by server admins only. [Synced with Server]\nLock Configuration = On", text);
            Assert.Contains("## On: Construction parts are only accessible with a custom hammer [Restart needed!] [Synced with Server]\nUse Custom Hammer = On", text);
            ConfigSync sync = (ConfigSync)Static("ConfigSync");
            ConfigEntry<Toggle> locked = (ConfigEntry<Toggle>)Static("_serverConfigLocked");
            // The lock entry must be both the locking entry and one of the synced entries.
            Assert.Same(locked, sync.LockingConfigEntry);
            Assert.Contains(locked, sync.ConfigEntries);
            Assert.Contains(_ConstructionWithHammer, sync.ConfigEntries);
        }

        [Fact]
        public void CustomHammerHasItsRecipe()
        {
            Load();

            Item hammer = Assert.Single(Item.RegisteredItems, item => item.Prefab.name == "MS_hammer");
            Assert.Equal(new[] { (ItemManager.CraftingTable.Workbench, 1) }, hammer.Crafting.Stations);
            Assert.Equal(new[] { ("Wood", 2), ("Stone", 2), ("DeerHide", 1) }, hammer.RequiredItems.Requirements);
            Assert.Equal(1, hammer.CraftAmount);
            // Cost of each upgrade level, separate from the first craft above.
            Assert.Equal(new[] { ("Wood", 1), ("Stone", 1) }, hammer.RequiredUpgradeItems.Requirements);
        }

        [Fact]
        public void WithoutCustomHammerEveryPieceIsOnTheVanillaHammer()
        {
            Load("[1 - General]\nUse Custom Hammer = Off\n");

            Assert.Equal(Toggle.Off, _ConstructionWithHammer.Value);
            Assert.DoesNotContain(Item.RegisteredItems, item => item.Prefab.name == "MS_hammer");
            // Turning the custom hammer off keeps all 161 pieces and moves every one of them to
            // the vanilla table.
            Assert.Equal(161, BuildPiece.RegisteredPieces.Count);
            Assert.All(BuildPiece.RegisteredPieces, piece => Assert.Equal("Hammer", piece.PieceTable));
        }

        [Fact]
        public void LeafDropsFromGreydwarfsAndGreylings()
        {
            Load();

            Item leaf = Assert.Single(Item.RegisteredItems, item => item.Prefab.name == "MS_leaf");
            Assert.Equal(new[] { ("Greyling", 0.8f, 1, 2), ("Greydwarf", 0.8f, 2, 6), ("Greydwarf_Elite", 0.8f, 4, 8), ("Greydwarf_Shaman", 1f, 5, 10) }, leaf.DropsFrom.Drops);
        }

        [Fact]
        public void AllBuildPiecesAreOnTheirHammers()
        {
            Load();

            // 161 distinct names means no piece is registered twice, and 31 + 130 = 161 shows each
            // one is on one of the two tables.
            Assert.Equal(161, BuildPiece.RegisteredPieces.Select(piece => piece.Prefab.name).Distinct().Count());
            Assert.Equal(31, BuildPiece.RegisteredPieces.Count(piece => piece.PieceTable == "Hammer"));
            Assert.Equal(130, BuildPiece.RegisteredPieces.Count(piece => piece.PieceTable == "MS_hammer"));
            void Check(string name, string pieceTable, PieceManager.CraftingTable table, BuildPieceCategory category, params (string, int, bool)[] requirements)
            {
                BuildPiece piece = BuildPiece.RegisteredPieces.Single(piece => piece.Prefab.name == name);
                // Assert.Single makes a piece with no category or with several categories fail.
                Assert.Equal((pieceTable, table, category), (piece.PieceTable, piece.Crafting.Table, Assert.Single(piece.Category.Categories)));
                Assert.Equal(requirements, piece.RequiredItems.Requirements);
            }
            Check("MS_wood_floor_26", "Hammer", PieceManager.CraftingTable.Workbench, BuildPieceCategory.Building, ("Wood", 2, true));
            Check("MS_stone_pillar_big", "Hammer", PieceManager.CraftingTable.StoneCutter, BuildPieceCategory.Building, ("Stone", 10, true));
            Check("MS_well", "MS_hammer", PieceManager.CraftingTable.StoneCutter, BuildPieceCategory.Misc, ("Stone", 10, true), ("Wood", 4, true), ("Root", 1, true));
            Check("MS_Lamp_Post_01", "MS_hammer", PieceManager.CraftingTable.Forge, BuildPieceCategory.Furniture, ("Iron", 6, true), ("MushroomYellow", 2, true), ("Stone", 2, true), ("Chain", 1, true));
        }

        [Fact]
        public void TreesDropLeavesOnceObjectDBHasWoken()
        {
            Load();
            // ObjectDB must wake first so that instance is set before the tree's Awake looks up
            // the leaf prefab.
            new GameObject("_GameMain").AddComponent<ObjectDB>();
            TreeBase tree = new GameObject("Beech1").AddComponent<TreeBase>();

            DropTable.DropData drop = Assert.Single(tree.m_dropWhenDestroyed.m_drops);
            // Without this check, a leaf missing from ObjectDB would give null on both sides, and
            // Assert.Same would pass.
            Assert.NotNull(drop.m_item);
            Assert.Same(ObjectDB.instance.GetItemPrefab("MS_leaf"), drop.m_item);
            Assert.Equal((4, 12, 1f), (drop.m_stackMin, drop.m_stackMax, drop.m_weight));
        }

        [Fact]
        public void AnEditedConfigIsReloaded()
        {
            GameObject manager = Load();
            // the game collects garbage while it runs: the watcher must outlive that
            GC.Collect();

            File.WriteAllText(ConfigFile, File.ReadAllText(ConfigFile).Replace("Use Custom Hammer = On", "Use Custom Hammer = Off"));
            // The reload happens on the watcher's thread, so the value is polled and not read
            // once.
            WaitFor(() => _ConstructionWithHammer.Value == Toggle.Off);
            // an editor that saves by renaming a new file over the old one
            string saved = ConfigFile + ".new";
            File.WriteAllText(saved, "[1 - General]\nUse Custom Hammer = On\n");
            File.Move(saved, ConfigFile, true);
            WaitFor(() => _ConstructionWithHammer.Value == Toggle.On);
            // Keeps the plugin's object reachable until both reloads are seen, so only the
            // watcher's own lifetime is under test.
            GC.KeepAlive(manager);
        }

        [Fact]
        public void AnUnreadableValueIsLoggedAndKeepsTheLastOne()
        {
            Load();
            TextWriter console = Console.Out;
            StringWriter log = new();
            TextWriter synchronized = TextWriter.Synchronized(log);
            // the plugin logs on the watcher's thread, under the lock of the synchronized writer
            string Logged() { lock (synchronized) return log.ToString(); }
            // The finally restores the console, so a timeout does not leave later tests writing
            // into this StringWriter.
            Console.SetOut(synchronized);
            try
            {
                File.WriteAllText(ConfigFile, "[1 - General]\nUse Custom Hammer = Banana\n");
                WaitFor(() => Logged().Contains("Please check your config entries for spelling and format!"));
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("There was an issue loading your MelteTo.CalsaTra.cfg", Logged());
            // On is the default that Load wrote; the bad value Banana must leave it in place.
            Assert.Equal(Toggle.On, _ConstructionWithHammer.Value);
        }

        [Fact]
        public void DestroyingThePluginSavesTheConfig()
        {
            GameObject manager = Load();
            // Changes the value in memory only; the file still says On until the plugin saves it.
            _ConstructionWithHammer.Value = Toggle.Off;

            // The stub sends OnDestroy at once, so the plugin has saved by the time the file is
            // read.
            UnityEngine.Object.Destroy(manager);

            Assert.Contains("Use Custom Hammer = Off", File.ReadAllText(ConfigFile));
        }
    }
}
