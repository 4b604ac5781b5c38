// The host's part, as BepInEx inside Valheim would do it: load the plugin, wake the game's ObjectDB and a tree, and
// print what reached the game. While it waits for Enter, an edit of the .cfg is reloaded by the plugin.
using System;
using System.IO;
using System.Linq;
using BepInEx;
using CalsaTra;
using ItemManager;
using PieceManager;
using UnityEngine;

// Set before the plugin is created, because the BaseUnityPlugin constructor builds its ConfigFile
// path from Paths.ConfigPath, here ./BepInEx/config under the working directory.
Paths.ConfigPath = Path.Combine(Directory.GetCurrentDirectory(), "BepInEx", "config");
GameObject manager = new("BepInEx_Manager");
// AddComponent creates the plugin and sends it Awake at once, so whatever the plugin registers in
// Awake exists when the next line runs.
manager.AddComponent<CalsaTraPlugin>();
// Made after the plugin, so a Harmony postfix on ObjectDB.Awake is already in place if the plugin
// has created an Item, since Item's static constructor installs it. Awake then sets
// ObjectDB.instance, and the postfix copies each registered item prefab into m_items.
new GameObject("_GameMain").AddComponent<ObjectDB>();
// AddComponent copies the GameObject's name to the component, which is why tree.name prints as
// Beech1 below.
TreeBase tree = new GameObject("Beech1").AddComponent<TreeBase>();

// The file name is the plugin's BepInPlugin GUID plus .cfg. ConfigFile.Bind saves after every
// bind, so the file exists here once the plugin has bound any entry.
string configFile = Path.Combine(Paths.ConfigPath, "MelteTo.CalsaTra.cfg");
Console.WriteLine($"== {configFile}");
Console.WriteLine(File.ReadAllText(configFile));

Console.WriteLine("== Items");
foreach (Item item in Item.RegisteredItems)
{
    // GetItemPrefab matches by name, so this prints true only if the item was registered before
    // ObjectDB woke.
    Console.WriteLine($"{item.Prefab.name}: in ObjectDB {ObjectDB.instance.GetItemPrefab(item.Prefab.name) != null}");
    foreach ((ItemManager.CraftingTable table, int level) in item.Crafting.Stations)
        Console.WriteLine($"  made at {table} level {level}, amount {item.CraftAmount}, from {string.Join(", ", item.RequiredItems.Requirements)}, upgraded with {string.Join(", ", item.RequiredUpgradeItems.Requirements)}");
    foreach ((string creature, float chance, int min, int max) in item.DropsFrom.Drops)
        Console.WriteLine($"  dropped by {creature}: chance {chance}, {min}-{max}");
}

Console.WriteLine($"== Build pieces: {BuildPiece.RegisteredPieces.Count}");
// Pieces created without a custom piece table all share the empty-string key, and only the first
// three of each table are listed.
foreach (IGrouping<string, BuildPiece> table in BuildPiece.RegisteredPieces.GroupBy(piece => piece.PieceTable))
{
    Console.WriteLine($"{table.Key}: {table.Count()} pieces");
    foreach (BuildPiece piece in table.Take(3))
        Console.WriteLine($"  {piece.Prefab.name}: {piece.Crafting.Table}, {string.Join(", ", piece.Category.Categories)}, {string.Join(", ", piece.RequiredItems.Requirements)}");
}

Console.WriteLine("== Tree drops");
foreach (DropTable.DropData drop in tree.m_dropWhenDestroyed.m_drops)
    Console.WriteLine($"{tree.name} drops {drop.m_item.name} {drop.m_stackMin}-{drop.m_stackMax}, weight {drop.m_weight}");

Console.WriteLine("The game runs: edit the .cfg to see it reloaded, Enter to quit.");
// ReadLine blocks the main thread. A reload started by a file-change event runs on that event's
// own thread, because this ThreadingHelper invokes on the calling thread.
Console.ReadLine();
// Destroy sends OnDestroy to each of the manager's components at once, so the plugin's OnDestroy,
// if it has one, runs before the program ends.
UnityEngine.Object.Destroy(manager);
