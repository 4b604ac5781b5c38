// Replacement for the ItemManager helper library: it keeps each item with its recipe and creature drops, and puts
// the items' prefabs into the game's ObjectDB when it wakes.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using HarmonyLib;
using UnityEngine;

namespace ItemManager
{
    public enum CraftingTable
    {
        Workbench
    }

    public class Item
    {
        public static readonly List<Item> RegisteredItems = new();

        public readonly GameObject Prefab;
        public readonly CraftingStationList Crafting = new();
        public readonly RequiredResourceList RequiredItems = new();
        public readonly RequiredResourceList RequiredUpgradeItems = new();
        public readonly DropTargets DropsFrom = new();
        public int CraftAmount = 1;

        static Item()
        {
            Harmony harmony = new("ItemManager");
            harmony.Patch(AccessTools.DeclaredMethod(typeof(ObjectDB), "Awake"), postfix: new HarmonyMethod(AccessTools.DeclaredMethod(typeof(Item), nameof(AddItemsToObjectDB))));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Item(string assetBundleFileName, string prefabName)
        {
            Prefab = PieceManager.PiecePrefabManager.LoadAssetBundle(assetBundleFileName, Assembly.GetCallingAssembly()).LoadAsset<GameObject>(prefabName);
            RegisteredItems.Add(this);
        }

        // Renders the item's icon in the game: a renderer, not rebuilt here, so this does nothing.
        public void Snapshot()
        {
        }

        /// <summary>
        /// Only the prefabs go in. Stations, requirements and drops stay in their lists, whereas
        /// ItemManager also builds the item's recipe into the ObjectDB.
        /// </summary>
        private static void AddItemsToObjectDB(ObjectDB __instance)
        {
            foreach (Item item in RegisteredItems)
                __instance.m_items.Add(item.Prefab);
        }
    }

    public class CraftingStationList
    {
        public readonly List<(CraftingTable Table, int Level)> Stations = new();

        public void Add(CraftingTable table, int level)
        {
            Stations.Add((table, level));
        }
    }

    public class RequiredResourceList
    {
        public readonly List<(string Item, int Amount)> Requirements = new();

        public void Add(string item, int amount)
        {
            Requirements.Add((item, amount));
        }
    }

    public class DropTargets
    {
        public readonly List<(string Creature, float Chance, int Min, int Max)> Drops = new();

        public void Add(string creature, float chance, int min, int max)
        {
            Drops.Add((creature, chance, min, max));
        }
    }
}
