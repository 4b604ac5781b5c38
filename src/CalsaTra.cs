/*
 * Registers a custom tool, a leaf material and a long list of build pieces with the game when the
 * plugin loads, and ties the plugin's configuration to ServerSync and to a file watcher. Awake
 * first binds the two config entries. It then reads the hammer toggle once to choose the tool name
 * that most pieces attach to, and builds the item and every piece through the ItemManager and
 * PieceManager helpers from the asset bundle named calsatra. Only after registration does it apply
 * the Harmony patches in this assembly, which add the leaf item to tree drop tables, and start
 * watching the config file. Later edits to that file are reloaded on the main thread through
 * ReadConfigValues, but the tool choice stays fixed until the next start.
 */
using System.IO;
using System.Reflection;
using System.Threading;
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using HarmonyLib;
using UnityEngine;
using UnityEngine.UI;
using ServerSync;

namespace CalsaTra
{
    /// <summary>
    /// BepInEx finds and loads the class through this attribute. The GUID it carries also names the
    /// Harmony instance, the config file name that the watcher filters on, and the ConfigSync
    /// registration, so changing it changes all three together.
    /// </summary>
    [BepInPlugin(ModGUID, ModName, ModVersion)]
    public class CalsaTraPlugin : BaseUnityPlugin
    {
        /// <summary>
        /// Used as the display name for ConfigSync, as the logger source name and as the second
        /// half of the GUID.
        /// </summary>
        internal const string ModName = "CalsaTra";
        /// <summary>
        /// Fed to ConfigSync as both the current and the minimum required version, so bumping it
        /// raises the requirement for peers at the same time.
        /// </summary>
        internal const string ModVersion = "0.2.5";
        internal const string Author = "MelteTo";
        /// <summary>
        /// Joined at compile time as author, a dot, then ModName. BepInEx stores this plugin's
        /// Config under this GUID plus .cfg in its config folder, which is the same name
        /// ConfigFileName builds below.
        /// </summary>
        private const string ModGUID = Author + "." + ModName;

        public Texture2D tex;
        Sprite mySprite;
        SpriteRenderer sr;

        /// <summary>
        /// One Harmony instance keyed by the GUID. PatchAll at the end of Awake applies the
        /// [HarmonyPatch] classes of this assembly through it, AddItemToTree among them.
        /// </summary>
        private readonly Harmony _harmony = new(ModGUID);

        // held here: a watcher that nothing holds is collected and stops raising events
        private FileSystemWatcher watcher;

        internal static string ConnectionError = "";

        /// <summary>
        /// Static so that the nested patch class and the instance methods log under the same source
        /// name. ReadConfigValues writes its debug and error lines here.
        /// </summary>
        public static readonly ManualLogSource CalsaTraLogger =
            BepInEx.Logging.Logger.CreateLogSource(ModName);

        /// <summary>
        /// Has to match the file name BepInEx uses for this plugin's Config. The watcher filters on
        /// this name, and ReadConfigValues checks the joined path before it reloads.
        /// </summary>
        private static string ConfigFileName = ModGUID + ".cfg";
        /// <summary>
        /// Joins the BepInEx config folder and the file name with the platform's separator, for
        /// example a slash on Linux. Inside this class it serves the existence check in
        /// ReadConfigValues.
        /// </summary>
        private static string ConfigFileFullPath = BepInEx.Paths.ConfigPath + Path.DirectorySeparatorChar + ConfigFileName;

        /// <summary>
        /// Two-state switch used for config entries in place of a bool. BepInEx writes enum entries
        /// by member name, so the file holds On or Off. The explicit values make Off equal to 0,
        /// the default of the enum type.
        /// </summary>
        public enum Toggle
        {
            On = 1,
            Off = 0
        }

        /// <summary>
        /// A single sync object shared by the whole plugin and named by the GUID.
        /// MinimumRequiredVersion equals CurrentVersion, so a peer reporting a lower version than
        /// ModVersion does not meet the requirement that ServerSync checks.
        /// </summary>
        private static readonly ConfigSync ConfigSync = new(ModGUID){ DisplayName = ModName, CurrentVersion = ModVersion, MinimumRequiredVersion = ModVersion };
        
        /// <summary>
        /// Tool prefab name for every piece from the branch floor onward. Awake sets it once from
        /// _ConstructionWithHammer: MS_hammer when On, Hammer when Off. Changing the entry later
        /// does not reassign it, which matches the restart note in that entry's description.
        /// </summary>
        private string HammerTyp;

        /// <summary>
        /// Tool name for the wood, straw and stone pieces registered first in Awake. These stay on
        /// the game's Hammer whatever the toggle says, because nothing reassigns this field.
        /// </summary>
        private string AlwaysVanillaHammer = "Hammer";

        /// <summary>
        /// The null-forgiving initializer only silences the nullable check. The field is assigned
        /// as the first step of Awake, before it is handed to ConfigSync as the lock entry.
        /// </summary>
        private static ConfigEntry<Toggle> _serverConfigLocked = null!;
        
        /// <summary>
        /// Public and static so that other code can read the toggle. Awake reads it twice, once to
        /// pick HammerTyp and once to decide whether MS_hammer is registered at all.
        /// </summary>
        public static ConfigEntry<Toggle> _ConstructionWithHammer;
        
        /// <summary>
        /// Unity calls this once when the plugin object wakes. The steps run in a fixed order: the
        /// config entries are bound before their values are read, then the tool, the leaf item and
        /// all pieces are registered, and the Harmony patches and the file watcher start only after
        /// that.
        /// </summary>
        public void Awake()
        {
            // Bound through config(), so the entry is synced and its description gets the synced
            // suffix. The default is On.
            _serverConfigLocked = config("1 - General", "Lock Configuration", Toggle.On, "On: The configuration is locked and can be changed by server admins only.");
            // ConfigSync treats this entry as its lock. While it is On, synced entries such as
            // _ConstructionWithHammer take the server's values instead of local edits.
            ConfigSync.AddLockingConfigEntry(_serverConfigLocked);
            
            // Read only in the two branches below. No handler re-reads it after Awake, so a value
            // that arrives later from a reload or from the server changes the stored entry but not
            // the tool names already chosen.
            _ConstructionWithHammer = config("1 - General", "Use Custom Hammer", Toggle.On, "On: Construction parts are only accessible with a custom hammer [Restart needed!]");
            
            // Loads translations through the LocalizationManager helper before any items or pieces
            // are created.
            LocalizationManager.Localizer.Load();

            // Chooses the tool name for most pieces. On gives MS_hammer, the tool registered just
            // below; Off gives the game's Hammer. With Off, every piece in this method, including
            // those that use AlwaysVanillaHammer, ends up on the same vanilla Hammer.
            if (_ConstructionWithHammer.Value == Toggle.On)
            {
                HammerTyp = "MS_hammer";
            }
            else if (_ConstructionWithHammer.Value == Toggle.Off)
            {
                HammerTyp = "Hammer";
            }

            // Registers the custom tool only when the toggle is On. When it is Off, HammerTyp is
            // Hammer, so no piece names MS_hammer as its tool.
            if (_ConstructionWithHammer.Value == Toggle.On)
            {
                // The first argument is the asset bundle name and the second is the prefab inside
                // it. The same bundle name is used for the leaf item and for every build piece.
                var hammer = new ItemManager.Item("calsatra", "MS_hammer");
                // Renders an inventory icon for the item from its prefab, through ItemManager.
                hammer.Snapshot();
                // Craftable at a Workbench of level 1.
                hammer.Crafting.Add(ItemManager.CraftingTable.Workbench, 1);
                // The crafting cost, together with the two lines below, is 2 Wood, 2 Stone and 1
                // DeerHide.
                hammer.RequiredItems.Add("Wood", 2);
                hammer.RequiredItems.Add("Stone", 2);
                hammer.RequiredItems.Add("DeerHide", 1);
                // One hammer per craft.
                hammer.CraftAmount = 1;
                // The upgrade cost is kept separately from the crafting cost above: 1 Wood and 1
                // Stone.
                hammer.RequiredUpgradeItems.Add("Wood", 1);
                hammer.RequiredUpgradeItems.Add("Stone", 1);
            }
            
            // Material item that every leaf roof piece below takes as a cost, and that
            // AddItemToTree adds to tree drops. It is registered regardless of the toggle, so the
            // leaf pieces can always name it.
            var leaf = new ItemManager.Item("calsatra", "MS_leaf");
            leaf.Snapshot();
            // Each call takes a creature prefab name, a drop chance, and a minimum and maximum
            // amount. A Greyling, for example, drops 1 to 2 leaves on 80 percent of kills.
            leaf.DropsFrom.Add("Greyling", 0.8f, 1, 2);
            // The drop range grows along the greydwarf line: 2 to 6 here and 4 to 8 for the elite,
            // both at the same 0.8 chance.
            leaf.DropsFrom.Add("Greydwarf", 0.8f, 2, 6);
            leaf.DropsFrom.Add("Greydwarf_Elite", 0.8f, 4, 8);
            // This is the one entry with chance 1, so the shaman drops leaves on every kill, and
            // its range of 5 to 10 is the widest of the four.
            leaf.DropsFrom.Add("Greydwarf_Shaman", 1f, 5, 10);
            
            //Building 
            
            var Wood_Floor5meter = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_wood_floor_26", true, AlwaysVanillaHammer);
            // Every BuildPiece in this method follows the same pattern: the calsatra bundle, a
            // prefab name, a tool name as the last constructor argument, then a crafting station,
            // a menu category and one or more RequiredItems with amounts. This floor needs a
            // Workbench and costs 2 Wood.
            Wood_Floor5meter.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Wood_Floor5meter.Category.Add(PieceManager.BuildPieceCategory.Building);
            // Half the cost of the 1x1 floor that follows would be wrong: the pair is priced at 2
            // Wood and 1 Wood.
            Wood_Floor5meter.RequiredItems.Add("Wood", 2, true);
            
            var Wood_Floor2meter = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_wood_floor_26_1x1", true, AlwaysVanillaHammer);
            // The 1x1 floor costs 1 Wood, half the full floor above.
            Wood_Floor2meter.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Wood_Floor2meter.Category.Add(PieceManager.BuildPieceCategory.Building);
            Wood_Floor2meter.RequiredItems.Add("Wood", 1, true);
            
            var Wood_roundStair_left = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_wood_stair_round_left", true, AlwaysVanillaHammer);
            // The left and right round stairs cost 2 Wood each and the connector costs 1. All
            // three use AlwaysVanillaHammer, like the rest of the wood group.
            Wood_roundStair_left.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Wood_roundStair_left.Category.Add(PieceManager.BuildPieceCategory.Building);
            Wood_roundStair_left.RequiredItems.Add("Wood", 2, true);
            
            var Wood_roundStair_right = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_wood_stair_round_right", true, AlwaysVanillaHammer);
            Wood_roundStair_right.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Wood_roundStair_right.Category.Add(PieceManager.BuildPieceCategory.Building);
            Wood_roundStair_right.RequiredItems.Add("Wood", 2, true);
            
            var Wood_roundStair_connector = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_wood_stair_round_connector", true, AlwaysVanillaHammer);
            // The connector is the cheapest of the three round stair parts, at 1 Wood.
            Wood_roundStair_connector.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Wood_roundStair_connector.Category.Add(PieceManager.BuildPieceCategory.Building);
            Wood_roundStair_connector.RequiredItems.Add("Wood", 1, true);
            
            var Straw_Roof_Flat5meter = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_straw_roof_flat", true, AlwaysVanillaHammer);
            // The straw roof group also stays on the Workbench and the vanilla Hammer. Its costs
            // are Wood only: 2 for the flat piece, 1 for its 1x1.
            Straw_Roof_Flat5meter.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Straw_Roof_Flat5meter.Category.Add(PieceManager.BuildPieceCategory.Building);
            Straw_Roof_Flat5meter.RequiredItems.Add("Wood", 2, true);
        
            var Straw_Roof_Flat2meter = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_straw_roof_flat_1x1", true, AlwaysVanillaHammer);
            Straw_Roof_Flat2meter.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Straw_Roof_Flat2meter.Category.Add(PieceManager.BuildPieceCategory.Building);
            Straw_Roof_Flat2meter.RequiredItems.Add("Wood", 1, true);
            
            var Straw_Roof_2meter = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_straw_roof_1x1", true, AlwaysVanillaHammer);
            // The plain 1x1 straw roof costs 2 Wood, more than the flat 1x1 at 1 and the 45 1x1
            // below at 1.
            Straw_Roof_2meter.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Straw_Roof_2meter.Category.Add(PieceManager.BuildPieceCategory.Building);
            Straw_Roof_2meter.RequiredItems.Add("Wood", 2, true);
            
            var Straw_Roof_45_2meter = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_straw_roof_45_1x1", true, AlwaysVanillaHammer);
            // The last Workbench piece before the stone group.
            Straw_Roof_45_2meter.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Straw_Roof_45_2meter.Category.Add(PieceManager.BuildPieceCategory.Building);
            Straw_Roof_45_2meter.RequiredItems.Add("Wood", 1, true);
            
            var Stone_Floor5 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_floor", true, AlwaysVanillaHammer);
            // From here on the stone group uses the StoneCutter as its station. The pieces still
            // pass AlwaysVanillaHammer, so they stay on the game's Hammer even when the custom
            // tool is enabled.
            Stone_Floor5.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Floor5.Category.Add(PieceManager.BuildPieceCategory.Building);
            // Full stone floors cost 3 Stone and their 1x1 versions cost 2. The same 3 and 2 split
            // repeats for the 26 floor pair below.
            Stone_Floor5.RequiredItems.Add("Stone", 3, true);
            
            var Stone_Floor2 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_floor_1x1", true, AlwaysVanillaHammer);
            Stone_Floor2.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Floor2.Category.Add(PieceManager.BuildPieceCategory.Building);
            Stone_Floor2.RequiredItems.Add("Stone", 2, true);

            var Stone_Floor26_5 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_floor_26", true, AlwaysVanillaHammer);
            Stone_Floor26_5.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Floor26_5.Category.Add(PieceManager.BuildPieceCategory.Building);
            Stone_Floor26_5.RequiredItems.Add("Stone", 3, true);
            
            var Stone_Floor26_2 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_floor_26_1x1", true, AlwaysVanillaHammer);
            Stone_Floor26_2.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Floor26_2.Category.Add(PieceManager.BuildPieceCategory.Building);
            Stone_Floor26_2.RequiredItems.Add("Stone", 2, true);
            
            var Stone_Stair_half = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_stair_half", true, AlwaysVanillaHammer);
            Stone_Stair_half.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Stair_half.Category.Add(PieceManager.BuildPieceCategory.Building);
            // The half stair costs 3 Stone and the high stair below costs 4.
            Stone_Stair_half.RequiredItems.Add("Stone", 3, true);
            
            var Stone_Stair_high = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_stair_high", true, AlwaysVanillaHammer);
            Stone_Stair_high.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Stair_high.Category.Add(PieceManager.BuildPieceCategory.Building);
            Stone_Stair_high.RequiredItems.Add("Stone", 4, true);
            
            var Stone_Stair_round_left = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_stair_round_left", true, AlwaysVanillaHammer);
            Stone_Stair_round_left.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Stair_round_left.Category.Add(PieceManager.BuildPieceCategory.Building);
            // The round left and right stairs are among the dearer stone pieces at 6 Stone each,
            // and the connector below needs only 2.
            Stone_Stair_round_left.RequiredItems.Add("Stone", 6, true);
            
            var Stone_Stair_round_right = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_stair_round_right", true, AlwaysVanillaHammer);
            Stone_Stair_round_right.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Stair_round_right.Category.Add(PieceManager.BuildPieceCategory.Building);
            Stone_Stair_round_right.RequiredItems.Add("Stone", 6, true);
            
            var Stone_Stair_round_connector = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_stair_round_connector", true, AlwaysVanillaHammer);
            Stone_Stair_round_connector.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Stair_round_connector.Category.Add(PieceManager.BuildPieceCategory.Building);
            Stone_Stair_round_connector.RequiredItems.Add("Stone", 2, true);
            
            var Stone_Wall_1x2_triangular_usd = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_wall_26_triangular_usd", true, AlwaysVanillaHammer);
            Stone_Wall_1x2_triangular_usd.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Wall_1x2_triangular_usd.Category.Add(PieceManager.BuildPieceCategory.Building);
            // Both triangular stone walls cost 2 Stone.
            Stone_Wall_1x2_triangular_usd.RequiredItems.Add("Stone", 2, true);
            
            var Stone_Wall_45_triangular_usd = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_wall_45_triangular_usd", true, AlwaysVanillaHammer);
            Stone_Wall_45_triangular_usd.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Wall_45_triangular_usd.Category.Add(PieceManager.BuildPieceCategory.Building);
            Stone_Wall_45_triangular_usd.RequiredItems.Add("Stone", 2, true);
            
            var Stone_Pillar_big = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_pillar_big", true, AlwaysVanillaHammer);
            Stone_Pillar_big.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Pillar_big.Category.Add(PieceManager.BuildPieceCategory.Building);
            // The big pillar and the round big pillar cost 10 Stone each, the highest Stone count
            // in the group. The plain round pillar between them costs 5.
            Stone_Pillar_big.RequiredItems.Add("Stone", 10, true);
            
            var Stone_Pillar_round = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_pillar_round", true, AlwaysVanillaHammer);
            Stone_Pillar_round.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Pillar_round.Category.Add(PieceManager.BuildPieceCategory.Building);
            Stone_Pillar_round.RequiredItems.Add("Stone", 5, true);
            
            var Stone_Pillar_round_big = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_pillar_round_big", true, AlwaysVanillaHammer);
            Stone_Pillar_round_big.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Pillar_round_big.Category.Add(PieceManager.BuildPieceCategory.Building);
            Stone_Pillar_round_big.RequiredItems.Add("Stone", 10, true);
            
            var Stone_Beam_1_0 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_beam_1m", true, AlwaysVanillaHammer);
            Stone_Beam_1_0.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Beam_1_0.Category.Add(PieceManager.BuildPieceCategory.Building);
            // Stone beams are priced by length: 1 Stone for the 1m and 1m_alt prefabs, and 2 for
            // the 2m, 2m_alt, 26 and 45 variants.
            Stone_Beam_1_0.RequiredItems.Add("Stone", 1, true);
            
            var Stone_Beam_2_0 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_beam_2m", true, AlwaysVanillaHammer);
            Stone_Beam_2_0.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Beam_2_0.Category.Add(PieceManager.BuildPieceCategory.Building);
            Stone_Beam_2_0.RequiredItems.Add("Stone", 2, true);
            
            var Stone_Beam_alt_1_0 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_beam_1m_alt", true, AlwaysVanillaHammer);
            Stone_Beam_alt_1_0.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Beam_alt_1_0.Category.Add(PieceManager.BuildPieceCategory.Building);
            Stone_Beam_alt_1_0.RequiredItems.Add("Stone", 1, true);
            
            var Stone_Beam_alt_2_0 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_beam_2m_alt", true, AlwaysVanillaHammer);
            Stone_Beam_alt_2_0.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Beam_alt_2_0.Category.Add(PieceManager.BuildPieceCategory.Building);
            Stone_Beam_alt_2_0.RequiredItems.Add("Stone", 2, true);

            var Stone_Beam_26 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_beam_26", true, AlwaysVanillaHammer);
            Stone_Beam_26.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Beam_26.Category.Add(PieceManager.BuildPieceCategory.Building);
            // The 26 and 45 beams are both priced like the 2m beams, at 2 Stone.
            Stone_Beam_26.RequiredItems.Add("Stone", 2, true);
            
            var Stone_Beam_45 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_beam_45", true, AlwaysVanillaHammer);
            Stone_Beam_45.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Beam_45.Category.Add(PieceManager.BuildPieceCategory.Building);
            Stone_Beam_45.RequiredItems.Add("Stone", 2, true);
            
            var Stone_Window_small = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_window_small", true, AlwaysVanillaHammer);
            Stone_Window_small.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Window_small.Category.Add(PieceManager.BuildPieceCategory.Building);
            Stone_Window_small.RequiredItems.Add("Stone", 4, true);
            // Windows take Wood as a second ingredient. The big window doubles both amounts of the
            // small one: 8 Stone and 4 Wood against 4 and 2.
            Stone_Window_small.RequiredItems.Add("Wood", 2, true);
            
            var Stone_Window_big = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_stone_window_big", true, AlwaysVanillaHammer);
            Stone_Window_big.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Stone_Window_big.Category.Add(PieceManager.BuildPieceCategory.Building);
            Stone_Window_big.RequiredItems.Add("Stone", 8, true);
            // The last piece tied to AlwaysVanillaHammer. Every piece after this one takes
            // HammerTyp instead.
            Stone_Window_big.RequiredItems.Add("Wood", 4, true);
            
            // The first piece built with HammerTyp. From here to the end of Awake every piece
            // follows the toggle: it lands on MS_hammer when the toggle is On and on the game's
            // Hammer when it is Off.
            var Branch_Floor5meter = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_floor", true, HammerTyp);
            Branch_Floor5meter.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Floor5meter.Category.Add(PieceManager.BuildPieceCategory.Building);
            // The branch floors repeat the wood floor pricing: 2 Wood for full pieces and 1 for
            // the 1x1 versions, all at a Workbench.
            Branch_Floor5meter.RequiredItems.Add("Wood", 2, true);
            
            var Branch_Floor2meter = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_floor_1x1", true, HammerTyp);
            Branch_Floor2meter.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Floor2meter.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Floor2meter.RequiredItems.Add("Wood", 1, true);
            
            var Branch_Floor26meter = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_floor_26", true, HammerTyp);
            Branch_Floor26meter.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Floor26meter.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Floor26meter.RequiredItems.Add("Wood", 2, true);
            
            var Branch_Floor26_2meter = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_floor_26_1x1", true, HammerTyp);
            Branch_Floor26_2meter.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Floor26_2meter.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Floor26_2meter.RequiredItems.Add("Wood", 1, true);
            
            var Branch_Stair = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_stair", true, HammerTyp);
            Branch_Stair.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Stair.Category.Add(PieceManager.BuildPieceCategory.Building);
            // The full and half branch stairs cost 1 Wood each, while the half_45 variant below
            // and the two round stairs cost 2.
            Branch_Stair.RequiredItems.Add("Wood", 1, true);
            
            var Branch_Stair_half = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_stair_half", true, HammerTyp);
            Branch_Stair_half.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Stair_half.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Stair_half.RequiredItems.Add("Wood", 1, true);
            
            var Branch_Stair_half_45 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_stair_half_45", true, HammerTyp);
            Branch_Stair_half_45.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Stair_half_45.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Stair_half_45.RequiredItems.Add("Wood", 2, true);
            
            var Branch_roundStair_left = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_stair_round_left", true, HammerTyp);
            Branch_roundStair_left.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_roundStair_left.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_roundStair_left.RequiredItems.Add("Wood", 2, true);
            
            var Branch_roundStair_right = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_stair_round_right", true, HammerTyp);
            Branch_roundStair_right.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_roundStair_right.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_roundStair_right.RequiredItems.Add("Wood", 2, true);
            
            var Branch_roundStair_connector = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_stair_round_connector", true, HammerTyp);
            Branch_roundStair_connector.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_roundStair_connector.Category.Add(PieceManager.BuildPieceCategory.Building);
            // The round stair connector costs 1 Wood, matching the wood group's connector.
            Branch_roundStair_connector.RequiredItems.Add("Wood", 1, true);
            
            var Branch_Wall = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_wall", true, HammerTyp);
            Branch_Wall.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Wall.Category.Add(PieceManager.BuildPieceCategory.Building);
            // Among branch walls, the full wall and the four roof-shaped walls cost 2 Wood, and
            // the 1x1, 1x2 and 2x1 sizes cost 1 Wood each.
            Branch_Wall.RequiredItems.Add("Wood", 2, true);
            
            var Branch_Wall_1x1 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_wall_1x1", true, HammerTyp);
            Branch_Wall_1x1.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Wall_1x1.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Wall_1x1.RequiredItems.Add("Wood", 1, true);
            
            var Branch_Wall_1x2 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_wall_1x2", true, HammerTyp);
            Branch_Wall_1x2.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Wall_1x2.Category.Add(PieceManager.BuildPieceCategory.Building);
            // 1x2 and 2x1 are priced the same as 1x1 at 1 Wood.
            Branch_Wall_1x2.RequiredItems.Add("Wood", 1, true);
            
            var Branch_Wall_2x1 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_wall_2x1", true, HammerTyp);
            Branch_Wall_2x1.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Wall_2x1.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Wall_2x1.RequiredItems.Add("Wood", 1, true);
            
            var Branch_Wall_roof = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_wall_roof", true, HammerTyp);
            Branch_Wall_roof.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Wall_roof.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Wall_roof.RequiredItems.Add("Wood", 2, true);
            
            var Branch_Wall_roof_upside_down = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_wall_roof_upsidedown", true, HammerTyp);
            Branch_Wall_roof_upside_down.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Wall_roof_upside_down.Category.Add(PieceManager.BuildPieceCategory.Building);
            // The upsidedown prefabs cost the same 2 Wood as their upright counterparts.
            Branch_Wall_roof_upside_down.RequiredItems.Add("Wood", 2, true);
            
            var Branch_Wall_roof_45 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_wall_roof_45", true, HammerTyp);
            Branch_Wall_roof_45.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Wall_roof_45.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Wall_roof_45.RequiredItems.Add("Wood", 2, true);
            
            var Branch_Wall_roof_45_upside_down = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_wall_roof_45_upsidedown", true, HammerTyp);
            Branch_Wall_roof_45_upside_down.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Wall_roof_45_upside_down.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Wall_roof_45_upside_down.RequiredItems.Add("Wood", 2, true);
            
            var Branch_Beam_1m = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_beam_1m", true, HammerTyp);
            Branch_Beam_1m.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Beam_1m.Category.Add(PieceManager.BuildPieceCategory.Building);
            // Branch beams follow the stone beam pricing, but in Wood: 1 for the 1m variants, and
            // 2 for 2m, 2m_alt, 26 and 45.
            Branch_Beam_1m.RequiredItems.Add("Wood", 1, true);
            
            var Branch_Beam_2m = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_beam_2m", true, HammerTyp);
            Branch_Beam_2m.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Beam_2m.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Beam_2m.RequiredItems.Add("Wood", 2, true);
            
            var Branch_Beam_alt_1m = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_beam_1m_alt", true, HammerTyp);
            Branch_Beam_alt_1m.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Beam_alt_1m.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Beam_alt_1m.RequiredItems.Add("Wood", 1, true);
            
            var Branch_Beam_alt_2m = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_beam_2m_alt", true, HammerTyp);
            Branch_Beam_alt_2m.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Beam_alt_2m.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Beam_alt_2m.RequiredItems.Add("Wood", 2, true);
            
            var Branch_Beam_26 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_beam_26", true, HammerTyp);
            Branch_Beam_26.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Beam_26.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Beam_26.RequiredItems.Add("Wood", 2, true);
            
            var Branch_Beam_45 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_beam_45", true, HammerTyp);
            Branch_Beam_45.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Beam_45.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Beam_45.RequiredItems.Add("Wood", 2, true);
            
            var Branch_Door = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_door", true, HammerTyp);
            Branch_Door.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Door.Category.Add(PieceManager.BuildPieceCategory.Building);
            // Both branch doors cost 3 Wood. The two gates below cost 9, the highest Wood-only
            // cost in the file.
            Branch_Door.RequiredItems.Add("Wood", 3, true);
            
            var Branch_Door_alt = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_door_alt", true, HammerTyp);
            Branch_Door_alt.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Door_alt.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Door_alt.RequiredItems.Add("Wood", 3, true);
            
            var Branch_Gate = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_gate", true, HammerTyp);
            Branch_Gate.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Gate.Category.Add(PieceManager.BuildPieceCategory.Building);
            // Gate and gate_alt share the 9 Wood cost.
            Branch_Gate.RequiredItems.Add("Wood", 9, true);
            
            var Branch_Gate_alt = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_branch_gate_alt", true, HammerTyp);
            Branch_Gate_alt.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Branch_Gate_alt.Category.Add(PieceManager.BuildPieceCategory.Building);
            Branch_Gate_alt.RequiredItems.Add("Wood", 9, true);
            
            var Leaf_Floor5meter = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof_flat", true, HammerTyp);
            Leaf_Floor5meter.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_Floor5meter.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_Floor5meter.RequiredItems.Add("Wood", 2, true);
            // Every leaf roof piece needs one MS_leaf, the item registered above, on top of 1 or 2
            // Wood. The leaf comes from the creature drops set above and from trees through
            // AddItemToTree.
            Leaf_Floor5meter.RequiredItems.Add("MS_leaf", 1, true);
            
            var Leaf_Floor2meter = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof_flat_1x1", true, HammerTyp);
            Leaf_Floor2meter.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_Floor2meter.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_Floor2meter.RequiredItems.Add("Wood", 1, true);
            // The 1x1 flat leaf roof takes 1 Wood and 1 MS_leaf, half the Wood of the full flat
            // piece.
            Leaf_Floor2meter.RequiredItems.Add("MS_leaf", 1, true);
            
            var Leaf_roof = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof", true, HammerTyp);
            Leaf_roof.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_roof.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_roof.RequiredItems.Add("Wood", 2, true);
            Leaf_roof.RequiredItems.Add("MS_leaf", 1, true);
            
            var Leaf_roofh = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof_1x1", true, HammerTyp);
            Leaf_roofh.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_roofh.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_roofh.RequiredItems.Add("Wood", 1, true);
            // Every 1x1 leaf roof in this group costs 1 Wood, and every full-size one costs 2.
            Leaf_roofh.RequiredItems.Add("MS_leaf", 1, true);
            
            var Leaf_roof_45 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof_45", true, HammerTyp);
            Leaf_roof_45.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_roof_45.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_roof_45.RequiredItems.Add("Wood", 2, true);
            Leaf_roof_45.RequiredItems.Add("MS_leaf", 1, true);
            
            var Leaf_roof_45_1x1 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof_45_1x1", true, HammerTyp);
            Leaf_roof_45_1x1.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_roof_45_1x1.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_roof_45_1x1.RequiredItems.Add("Wood", 1, true);
            Leaf_roof_45_1x1.RequiredItems.Add("MS_leaf", 1, true);
            
            var Leaf_roof_left_tilted = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof_left_tilted", true, HammerTyp);
            Leaf_roof_left_tilted.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_roof_left_tilted.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_roof_left_tilted.RequiredItems.Add("Wood", 1, true);
            // The four tilted variants, plain and 45, cost 1 Wood and 1 MS_leaf each, the same as
            // the 1x1 pieces.
            Leaf_roof_left_tilted.RequiredItems.Add("MS_leaf", 1, true);
            
            var Leaf_roof_right_tilted = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof_right_tilted", true, HammerTyp);
            Leaf_roof_right_tilted.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_roof_right_tilted.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_roof_right_tilted.RequiredItems.Add("Wood", 1, true);
            Leaf_roof_right_tilted.RequiredItems.Add("MS_leaf", 1, true);
            
            var Leaf_roof_45_left_tilted = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof_45_left_tilted", true, HammerTyp);
            Leaf_roof_45_left_tilted.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_roof_45_left_tilted.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_roof_45_left_tilted.RequiredItems.Add("Wood", 1, true);
            Leaf_roof_45_left_tilted.RequiredItems.Add("MS_leaf", 1, true);
            
            var Leaf_roof_45_right_tilted = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof_45_right_tilted", true, HammerTyp);
            Leaf_roof_45_right_tilted.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_roof_45_right_tilted.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_roof_45_right_tilted.RequiredItems.Add("Wood", 1, true);
            Leaf_roof_45_right_tilted.RequiredItems.Add("MS_leaf", 1, true);
            
            var Leaf_roof_top = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof_top", true, HammerTyp);
            Leaf_roof_top.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_roof_top.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_roof_top.RequiredItems.Add("Wood", 2, true);
            // The top and corner leaf pieces, the 45 versions included, all cost 2 Wood and 1
            // MS_leaf.
            Leaf_roof_top.RequiredItems.Add("MS_leaf", 1, true);
            
            var Leaf_roof_top_45 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof_top_45", true, HammerTyp);
            Leaf_roof_top_45.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_roof_top_45.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_roof_top_45.RequiredItems.Add("Wood", 2, true);
            Leaf_roof_top_45.RequiredItems.Add("MS_leaf", 1, true);
            
            var Leaf_roof_ocorner = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof_ocorner", true, HammerTyp);
            Leaf_roof_ocorner.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_roof_ocorner.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_roof_ocorner.RequiredItems.Add("Wood", 2, true);
            Leaf_roof_ocorner.RequiredItems.Add("MS_leaf", 1, true);
            
            var Leaf_roof_ocorner_45 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof_ocorner_45", true, HammerTyp);
            Leaf_roof_ocorner_45.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_roof_ocorner_45.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_roof_ocorner_45.RequiredItems.Add("Wood", 2, true);
            Leaf_roof_ocorner_45.RequiredItems.Add("MS_leaf", 1, true);
            
            var Leaf_roof_icorner = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof_icorner", true, HammerTyp);
            Leaf_roof_icorner.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_roof_icorner.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_roof_icorner.RequiredItems.Add("Wood", 2, true);
            Leaf_roof_icorner.RequiredItems.Add("MS_leaf", 1, true);
            
            var Leaf_roof_icorner_45 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_leaf_roof_icorner_45", true, HammerTyp);
            Leaf_roof_icorner_45.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Leaf_roof_icorner_45.Category.Add(PieceManager.BuildPieceCategory.Building);
            Leaf_roof_icorner_45.RequiredItems.Add("Wood", 2, true);
            // The last leaf piece. All thirteen leaf pieces take exactly one MS_leaf.
            Leaf_roof_icorner_45.RequiredItems.Add("MS_leaf", 1, true);
            
            var Wood_Pier_Foundation_1 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_pier_foundation_1m", true, HammerTyp);
            Wood_Pier_Foundation_1.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Wood_Pier_Foundation_1.Category.Add(PieceManager.BuildPieceCategory.Building);
            // Pier foundations scale with the number in their names. The n m foundation costs 1
            // Wood, 2n RoundLog and n Tar, so the 3m one below takes 6 RoundLog and 3 Tar, and the
            // 4m one takes 8 and 4.
            Wood_Pier_Foundation_1.RequiredItems.Add("Wood", 1, true);
            Wood_Pier_Foundation_1.RequiredItems.Add("RoundLog", 2, true);
            Wood_Pier_Foundation_1.RequiredItems.Add("Tar", 1, true);
            
            var Wood_Pier_Foundation_2 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_pier_foundation_2m", true, HammerTyp);
            Wood_Pier_Foundation_2.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Wood_Pier_Foundation_2.Category.Add(PieceManager.BuildPieceCategory.Building);
            Wood_Pier_Foundation_2.RequiredItems.Add("Wood", 1, true);
            // For the 2m foundation, n is 2: 4 RoundLog and 2 Tar.
            Wood_Pier_Foundation_2.RequiredItems.Add("RoundLog", 4, true);
            Wood_Pier_Foundation_2.RequiredItems.Add("Tar", 2, true);
            
            var Wood_Pier_Foundation_3 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_pier_foundation_3m", true, HammerTyp);
            Wood_Pier_Foundation_3.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Wood_Pier_Foundation_3.Category.Add(PieceManager.BuildPieceCategory.Building);
            Wood_Pier_Foundation_3.RequiredItems.Add("Wood", 1, true);
            Wood_Pier_Foundation_3.RequiredItems.Add("RoundLog", 6, true);
            Wood_Pier_Foundation_3.RequiredItems.Add("Tar", 3, true);
            
            var Wood_Pier_Foundation_4 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_pier_foundation_4m", true, HammerTyp);
            Wood_Pier_Foundation_4.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Wood_Pier_Foundation_4.Category.Add(PieceManager.BuildPieceCategory.Building);
            Wood_Pier_Foundation_4.RequiredItems.Add("Wood", 1, true);
            Wood_Pier_Foundation_4.RequiredItems.Add("RoundLog", 8, true);
            // For the 4m foundation, n is 4: 8 RoundLog and 4 Tar.
            Wood_Pier_Foundation_4.RequiredItems.Add("Tar", 4, true);
            
            var Wood_Pier_Floor = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_pier_floor", true, HammerTyp);
            Wood_Pier_Floor.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Wood_Pier_Floor.Category.Add(PieceManager.BuildPieceCategory.Building);
            // Both pier floors cost 2 Wood and 1 Tar at a Workbench, with no RoundLog.
            Wood_Pier_Floor.RequiredItems.Add("Wood", 2, true);
            Wood_Pier_Floor.RequiredItems.Add("Tar", 1, true);
            
            var Wood_Pier_Floor_2 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_pier_floor_2", true, HammerTyp);
            Wood_Pier_Floor_2.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Wood_Pier_Floor_2.Category.Add(PieceManager.BuildPieceCategory.Building);
            Wood_Pier_Floor_2.RequiredItems.Add("Wood", 2, true);
            Wood_Pier_Floor_2.RequiredItems.Add("Tar", 1, true);
            
            var Redstone_Foundation = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_foundation", true, HammerTyp);
            // The redstone group goes back to the StoneCutter and costs Stone only. Unlike the
            // first stone group, it follows HammerTyp.
            Redstone_Foundation.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Foundation.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Foundation.RequiredItems.Add("Stone", 4, true);
            
            var Redstone_Foundation_2 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_foundation_1x1", true, HammerTyp);
            Redstone_Foundation_2.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Foundation_2.Category.Add(PieceManager.BuildPieceCategory.Building);
            // Foundations cost 4 Stone and their 1x1 versions cost 2. The floors below halve that
            // again, with 2 for full floors and 1 for 1x1.
            Redstone_Foundation_2.RequiredItems.Add("Stone", 2, true);
            
            var Redstone_Floor = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_floor", true, HammerTyp);
            Redstone_Floor.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Floor.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Floor.RequiredItems.Add("Stone", 2, true);
            
            var Redstone_Floor_1 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_floor_1x1", true, HammerTyp);
            Redstone_Floor_1.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Floor_1.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Floor_1.RequiredItems.Add("Stone", 1, true);
            
            var Redstone_Floor_26 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_floor_26", true, HammerTyp);
            Redstone_Floor_26.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Floor_26.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Floor_26.RequiredItems.Add("Stone", 2, true);
            
            var Redstone_Floor_26_1 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_floor_26_1x1", true, HammerTyp);
            Redstone_Floor_26_1.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Floor_26_1.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Floor_26_1.RequiredItems.Add("Stone", 1, true);
            
            var Redstone_Stair = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_stair", true, HammerTyp);
            Redstone_Stair.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Stair.Category.Add(PieceManager.BuildPieceCategory.Building);
            // The full stair and the corner stair cost 4 Stone, the high stair 3, and the half
            // stair 2.
            Redstone_Stair.RequiredItems.Add("Stone", 4, true);
            
            var Redstone_Stair_half = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_stair_half", true, HammerTyp);
            Redstone_Stair_half.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Stair_half.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Stair_half.RequiredItems.Add("Stone", 2, true);

            var Redstone_Stair_corner = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_stair_corner", true, HammerTyp);
            Redstone_Stair_corner.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Stair_corner.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Stair_corner.RequiredItems.Add("Stone", 4, true);

            var Redstone_Stair_high = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_stair_high", true, HammerTyp);
            Redstone_Stair_high.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Stair_high.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Stair_high.RequiredItems.Add("Stone", 3, true);
            
            var Redstone_Stair_round_left = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_stair_round_left", true, HammerTyp);
            Redstone_Stair_round_left.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Stair_round_left.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Stair_round_left.RequiredItems.Add("Stone", 4, true);
            
            var Redstone_Stair_round_right = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_stair_round_right", true, HammerTyp);
            Redstone_Stair_round_right.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Stair_round_right.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Stair_round_right.RequiredItems.Add("Stone", 4, true);
            
            var Redstone_Stair_round_connector = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_stair_round_connector", true, HammerTyp);
            Redstone_Stair_round_connector.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Stair_round_connector.Category.Add(PieceManager.BuildPieceCategory.Building);
            // The round connector costs 1 Stone, against 4 for each round stair beside it.
            Redstone_Stair_round_connector.RequiredItems.Add("Stone", 1, true);
            
            var Redstone_Wall_1x1 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_wall_1x1", true, HammerTyp);
            Redstone_Wall_1x1.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Wall_1x1.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Wall_1x1.RequiredItems.Add("Stone", 2, true);
            
            var Redstone_Wall_wide = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_wall_2x1", true, HammerTyp);
            Redstone_Wall_wide.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Wall_wide.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Wall_wide.RequiredItems.Add("Stone", 3, true);
            
            var Redstone_Wall_4x2 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_wall_4x2", true, HammerTyp);
            Redstone_Wall_4x2.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Wall_4x2.Category.Add(PieceManager.BuildPieceCategory.Building);
            // Redstone walls get dearer with size: 2 Stone for 1x1, 3 for 2x1, 6 for 4x2. The four
            // triangular walls below cost 2 each.
            Redstone_Wall_4x2.RequiredItems.Add("Stone", 6, true);
            
            var Redstone_Wall_1x2_triangular = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_wall_26_triangular", true, HammerTyp);
            Redstone_Wall_1x2_triangular.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Wall_1x2_triangular.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Wall_1x2_triangular.RequiredItems.Add("Stone", 2, true);
            
            var Redstone_Wall_1x2_triangular_usd = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_wall_26_triangular_usd", true, HammerTyp);
            Redstone_Wall_1x2_triangular_usd.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Wall_1x2_triangular_usd.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Wall_1x2_triangular_usd.RequiredItems.Add("Stone", 2, true);
            
            var Redstone_Wall_45_triangular = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_wall_45_triangular", true, HammerTyp);
            Redstone_Wall_45_triangular.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Wall_45_triangular.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Wall_45_triangular.RequiredItems.Add("Stone", 2, true);
            
            var Redstone_Wall_45_triangular_usd = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_wall_45_triangular_usd", true, HammerTyp);
            Redstone_Wall_45_triangular_usd.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Wall_45_triangular_usd.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Wall_45_triangular_usd.RequiredItems.Add("Stone", 2, true);
            
            var Redstone_Pillar_red = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_pillar", true, HammerTyp);
            Redstone_Pillar_red.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Pillar_red.Category.Add(PieceManager.BuildPieceCategory.Building);
            // The plain and round pillars cost 3 Stone, and their big versions cost 6.
            Redstone_Pillar_red.RequiredItems.Add("Stone", 3, true);
            
            var Redstone_Pillar_big = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_pillar_big", true, HammerTyp);
            Redstone_Pillar_big.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Pillar_big.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Pillar_big.RequiredItems.Add("Stone", 6, true);
            
            var Redstone_Pillar_round = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_pillar_round", true, HammerTyp);
            Redstone_Pillar_round.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Pillar_round.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Pillar_round.RequiredItems.Add("Stone", 3, true);
            
            var Redstone_Pillar_round_big = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_pillar_round_big", true, HammerTyp);
            Redstone_Pillar_round_big.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Pillar_round_big.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Pillar_round_big.RequiredItems.Add("Stone", 6, true);
            
            var Redstone_Arch_Beam = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_arch", true, HammerTyp);
            Redstone_Arch_Beam.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Arch_Beam.Category.Add(PieceManager.BuildPieceCategory.Building);
            // The arch costs 2 Stone, the same as the 2m beam. The beams below follow the length
            // rule used in the other beam groups.
            Redstone_Arch_Beam.RequiredItems.Add("Stone", 2, true);
            
            var Redstone_Beam_1m = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_beam_1m", true, HammerTyp);
            Redstone_Beam_1m.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Beam_1m.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Beam_1m.RequiredItems.Add("Stone", 1, true);
            
            var Redstone_Beam_2m = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_beam_2m", true, HammerTyp);
            Redstone_Beam_2m.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Beam_2m.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Beam_2m.RequiredItems.Add("Stone", 2, true);
            
            var Redstone_Beam_alt_1m = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_beam_1m_alt", true, HammerTyp);
            Redstone_Beam_alt_1m.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Beam_alt_1m.Category.Add(PieceManager.BuildPieceCategory.Building);
            // The alt beams cost the same as their plain counterparts: 1 Stone for 1m and 2 for
            // 2m.
            Redstone_Beam_alt_1m.RequiredItems.Add("Stone", 1, true);
            
            var Redstone_Beam_alt_2m = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_beam_2m_alt", true, HammerTyp);
            Redstone_Beam_alt_2m.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Beam_alt_2m.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Beam_alt_2m.RequiredItems.Add("Stone", 2, true);
            
            var Redstone_Beam_26 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_beam_26", true, HammerTyp);
            Redstone_Beam_26.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Beam_26.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Beam_26.RequiredItems.Add("Stone", 2, true);
            
            var Redstone_Beam_45 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_beam_45", true, HammerTyp);
            Redstone_Beam_45.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Beam_45.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Beam_45.RequiredItems.Add("Stone", 2, true);
            
            var Redstone_Window_small = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_window_small", true, HammerTyp);
            Redstone_Window_small.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Window_small.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Window_small.RequiredItems.Add("Stone", 3, true);
            // Redstone windows add Wood: 3 Stone and 2 Wood for the small window, 5 and 4 for the
            // big one.
            Redstone_Window_small.RequiredItems.Add("Wood", 2, true);
            
            var Redstone_Window_big = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_redstone_window_big", true, HammerTyp);
            Redstone_Window_big.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Redstone_Window_big.Category.Add(PieceManager.BuildPieceCategory.Building);
            Redstone_Window_big.RequiredItems.Add("Stone", 5, true);
            Redstone_Window_big.RequiredItems.Add("Wood", 4, true);
            
            var Darkstone_Foundation = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_foundation", true, HammerTyp);
            Darkstone_Foundation.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Foundation.Category.Add(PieceManager.BuildPieceCategory.Building);
            // Darkstone pieces cost Stone plus Obsidian, still at the StoneCutter. The full
            // foundation takes 4 Stone and 2 Obsidian, twice the 1x1 at 2 and 1.
            Darkstone_Foundation.RequiredItems.Add("Stone", 4, true);
            Darkstone_Foundation.RequiredItems.Add("Obsidian", 2, true);
            
            var Darkstone_Foundation_1 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_foundation_1x1", true, HammerTyp);
            Darkstone_Foundation_1.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Foundation_1.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Foundation_1.RequiredItems.Add("Stone", 2, true);
            Darkstone_Foundation_1.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Floor = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_floor", true, HammerTyp);
            Darkstone_Floor.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Floor.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Floor.RequiredItems.Add("Stone", 2, true);
            Darkstone_Floor.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Floor_1 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_floor_1x1", true, HammerTyp);
            Darkstone_Floor_1.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Floor_1.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Floor_1.RequiredItems.Add("Stone", 1, true);
            // The 1x1 floors, both plain and 26, take 1 Stone and 1 Obsidian. Full floors take 2
            // and 1.
            Darkstone_Floor_1.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Floor_26 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_floor_26", true, HammerTyp);
            Darkstone_Floor_26.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Floor_26.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Floor_26.RequiredItems.Add("Stone", 2, true);
            Darkstone_Floor_26.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Floor_26_1 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_floor_26_1x1", true, HammerTyp);
            Darkstone_Floor_26_1.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Floor_26_1.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Floor_26_1.RequiredItems.Add("Stone", 1, true);
            Darkstone_Floor_26_1.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_stair = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_stair", true, HammerTyp);
            Darkstone_stair.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_stair.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_stair.RequiredItems.Add("Stone", 4, true);
            Darkstone_stair.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_stair_half = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_stair_half", true, HammerTyp);
            Darkstone_stair_half.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_stair_half.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_stair_half.RequiredItems.Add("Stone", 2, true);
            Darkstone_stair_half.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_stair_corner = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_stair_corner", true, HammerTyp);
            Darkstone_stair_corner.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_stair_corner.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_stair_corner.RequiredItems.Add("Stone", 4, true);
            // The corner stair, the high stair and the three round stair pieces need 2 Obsidian.
            // The full and half stairs need 1.
            Darkstone_stair_corner.RequiredItems.Add("Obsidian", 2, true);
            
            var Darkstone_stair_high = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_stair_high", true, HammerTyp);
            Darkstone_stair_high.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_stair_high.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_stair_high.RequiredItems.Add("Stone", 3, true);
            Darkstone_stair_high.RequiredItems.Add("Obsidian", 2, true);
            
            var Darkstone_Stair_round_left = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_stair_round_left", true, HammerTyp);
            Darkstone_Stair_round_left.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Stair_round_left.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Stair_round_left.RequiredItems.Add("Stone", 4, true);
            Darkstone_Stair_round_left.RequiredItems.Add("Obsidian", 2, true);
            
            var Darkstone_Stair_round_right = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_stair_round_right", true, HammerTyp);
            Darkstone_Stair_round_right.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Stair_round_right.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Stair_round_right.RequiredItems.Add("Stone", 4, true);
            Darkstone_Stair_round_right.RequiredItems.Add("Obsidian", 2, true);
            
            var Darkstone_Stair_round_connector = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_stair_round_connector", true, HammerTyp);
            Darkstone_Stair_round_connector.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Stair_round_connector.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Stair_round_connector.RequiredItems.Add("Stone", 1, true);
            // The round connector is the one darkstone piece whose Obsidian, 2, exceeds its Stone,
            // 1.
            Darkstone_Stair_round_connector.RequiredItems.Add("Obsidian", 2, true);
            
            var Darkstone_Wall_1x1 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_wall_1x1", true, HammerTyp);
            Darkstone_Wall_1x1.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Wall_1x1.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Wall_1x1.RequiredItems.Add("Stone", 2, true);
            Darkstone_Wall_1x1.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Wall_2x1 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_wall_2x1", true, HammerTyp);
            Darkstone_Wall_2x1.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Wall_2x1.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Wall_2x1.RequiredItems.Add("Stone", 3, true);
            // Darkstone walls: 1x1 takes 2 Stone and 1 Obsidian, 2x1 takes 3 and 2, 4x2 takes 6
            // and 2. The four triangular walls below take 2 and 1.
            Darkstone_Wall_2x1.RequiredItems.Add("Obsidian", 2, true);
            
            var Darkstone_Wall_4x2 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_wall_4x2", true, HammerTyp);
            Darkstone_Wall_4x2.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Wall_4x2.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Wall_4x2.RequiredItems.Add("Stone", 6, true);
            Darkstone_Wall_4x2.RequiredItems.Add("Obsidian", 2, true);
            
            var Darkstone_Wall_1x2_triangular = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_wall_26_triangular", true, HammerTyp);
            Darkstone_Wall_1x2_triangular.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Wall_1x2_triangular.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Wall_1x2_triangular.RequiredItems.Add("Stone", 2, true);
            Darkstone_Wall_1x2_triangular.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Wall_1x2_triangular_usd = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_wall_26_triangular_usd", true, HammerTyp);
            Darkstone_Wall_1x2_triangular_usd.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Wall_1x2_triangular_usd.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Wall_1x2_triangular_usd.RequiredItems.Add("Stone", 2, true);
            Darkstone_Wall_1x2_triangular_usd.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Wall_45_triangular = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_wall_45_triangular", true, HammerTyp);
            Darkstone_Wall_45_triangular.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Wall_45_triangular.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Wall_45_triangular.RequiredItems.Add("Stone", 2, true);
            Darkstone_Wall_45_triangular.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Wall_45_triangular_usd = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_wall_45_triangular_usd", true, HammerTyp);
            Darkstone_Wall_45_triangular_usd.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Wall_45_triangular_usd.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Wall_45_triangular_usd.RequiredItems.Add("Stone", 2, true);
            Darkstone_Wall_45_triangular_usd.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Pillar = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_pillar", true, HammerTyp);
            Darkstone_Pillar.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Pillar.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Pillar.RequiredItems.Add("Stone", 3, true);
            Darkstone_Pillar.RequiredItems.Add("Obsidian", 2, true);
            
            var Darkstone_Pillar_big = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_pillar_big", true, HammerTyp);
            Darkstone_Pillar_big.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Pillar_big.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Pillar_big.RequiredItems.Add("Stone", 6, true);
            // The big pillars, square and round, cost 6 Stone and 3 Obsidian. The plain pillars
            // cost 3 and 2.
            Darkstone_Pillar_big.RequiredItems.Add("Obsidian", 3, true);
            
            var Darkstone_Pillar_round = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_pillar_round", true, HammerTyp);
            Darkstone_Pillar_round.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Pillar_round.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Pillar_round.RequiredItems.Add("Stone", 3, true);
            Darkstone_Pillar_round.RequiredItems.Add("Obsidian", 2, true);
            
            var Darkstone_Pillar_round_big = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_pillar_round_big", true, HammerTyp);
            Darkstone_Pillar_round_big.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Pillar_round_big.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Pillar_round_big.RequiredItems.Add("Stone", 6, true);
            Darkstone_Pillar_round_big.RequiredItems.Add("Obsidian", 3, true);
            
            var Darkstone_Arch_Beam = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_arch", true, HammerTyp);
            Darkstone_Arch_Beam.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Arch_Beam.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Arch_Beam.RequiredItems.Add("Stone", 2, true);
            Darkstone_Arch_Beam.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Beam_1m = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_beam_1m", true, HammerTyp);
            Darkstone_Beam_1m.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Beam_1m.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Beam_1m.RequiredItems.Add("Stone", 1, true);
            // Every darkstone beam and the arch take 1 Obsidian. Their Stone follows the same
            // length rule as the other beam groups: 1 for 1m variants, 2 for the rest.
            Darkstone_Beam_1m.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Beam_2m = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_beam_2m", true, HammerTyp);
            Darkstone_Beam_2m.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Beam_2m.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Beam_2m.RequiredItems.Add("Stone", 2, true);
            Darkstone_Beam_2m.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Beam_alt_1m = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_beam_1m_alt", true, HammerTyp);
            Darkstone_Beam_alt_1m.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Beam_alt_1m.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Beam_alt_1m.RequiredItems.Add("Stone", 1, true);
            Darkstone_Beam_alt_1m.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Beam_alt_2m = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_beam_2m_alt", true, HammerTyp);
            Darkstone_Beam_alt_2m.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Beam_alt_2m.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Beam_alt_2m.RequiredItems.Add("Stone", 2, true);
            Darkstone_Beam_alt_2m.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Beam_26 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_beam_26", true, HammerTyp);
            Darkstone_Beam_26.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Beam_26.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Beam_26.RequiredItems.Add("Stone", 2, true);
            Darkstone_Beam_26.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Beam_45 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_beam_45", true, HammerTyp);
            Darkstone_Beam_45.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Beam_45.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Beam_45.RequiredItems.Add("Stone", 2, true);
            Darkstone_Beam_45.RequiredItems.Add("Obsidian", 1, true);
            
            var Darkstone_Window_small = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_window_small", true, HammerTyp);
            Darkstone_Window_small.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Window_small.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Window_small.RequiredItems.Add("Stone", 3, true);
            Darkstone_Window_small.RequiredItems.Add("Obsidian", 2, true);
            // Among the Building pieces, only the darkstone windows also need Iron: 1 for the
            // small window and 2 for the big one.
            Darkstone_Window_small.RequiredItems.Add("Iron", 1, true);
            
            var Darkstone_Window_big = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_darkstone_window_big", true, HammerTyp);
            Darkstone_Window_big.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            Darkstone_Window_big.Category.Add(PieceManager.BuildPieceCategory.Building);
            Darkstone_Window_big.RequiredItems.Add("Stone", 6, true);
            Darkstone_Window_big.RequiredItems.Add("Obsidian", 3, true);
            // The big darkstone window is the most expensive darkstone piece, at 6 Stone, 3
            // Obsidian and 2 Iron.
            Darkstone_Window_big.RequiredItems.Add("Iron", 2, true);
            
            var Stone_Well = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_well", true, HammerTyp);
            Stone_Well.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            // The well is the only piece placed in the Misc category. It still needs a StoneCutter
            // and costs 10 Stone, 4 Wood and 1 Root.
            Stone_Well.Category.Add(PieceManager.BuildPieceCategory.Misc);
            Stone_Well.RequiredItems.Add("Stone", 10, true);
            Stone_Well.RequiredItems.Add("Wood", 4, true);
            Stone_Well.RequiredItems.Add("Root", 1, true);
            
            // Furniture 
            
            var chest_branch = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_piece_chest_branch", true, HammerTyp);
            chest_branch.Crafting.Set(PieceManager.CraftingTable.Workbench);
            // Furniture starts here. The branch chest uses the Workbench and 2 Wood, while the
            // redstone chest below uses the StoneCutter and 5 Stone.
            chest_branch.Category.Add(PieceManager.BuildPieceCategory.Furniture);
            chest_branch.RequiredItems.Add("Wood", 2, true);
            
            var chest_redstone = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_piece_chest_redstone", true, HammerTyp);
            chest_redstone.Crafting.Set(PieceManager.CraftingTable.StoneCutter);
            chest_redstone.Category.Add(PieceManager.BuildPieceCategory.Furniture);
            chest_redstone.RequiredItems.Add("Stone", 5, true);
            
            var throne_copper = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_piece_throne_copper", true, HammerTyp);
            // The throne needs a Forge and has the largest total cost in the file: 20 Copper, 10
            // Iron and 2 FlametalOre, 32 items in all.
            throne_copper.Crafting.Set(PieceManager.CraftingTable.Forge);
            throne_copper.Category.Add(PieceManager.BuildPieceCategory.Furniture);
            throne_copper.RequiredItems.Add("Copper", 20, true);
            throne_copper.RequiredItems.Add("Iron", 10, true);
            throne_copper.RequiredItems.Add("FlametalOre", 2, true);
            
            // Signs
            
            var Sign3 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_sign_03", true, HammerTyp);
            Sign3.Crafting.Set(PieceManager.CraftingTable.Workbench);
            // The signs also go in the Furniture category at a Workbench. Signs 03, 04, left and
            // right cost 2 Wood and 1 Coal each, and 01 and 02 below cost double that.
            Sign3.Category.Add(PieceManager.BuildPieceCategory.Furniture);
            Sign3.RequiredItems.Add("Wood", 2, true);
            Sign3.RequiredItems.Add("Coal", 1, true);
            
            var Sign4 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_sign_04", true, HammerTyp);
            Sign4.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Sign4.Category.Add(PieceManager.BuildPieceCategory.Furniture);
            Sign4.RequiredItems.Add("Wood", 2, true);
            Sign4.RequiredItems.Add("Coal", 1, true);
            
            var Sign_l = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_sign_left", true, HammerTyp);
            Sign_l.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Sign_l.Category.Add(PieceManager.BuildPieceCategory.Furniture);
            Sign_l.RequiredItems.Add("Wood", 2, true);
            Sign_l.RequiredItems.Add("Coal", 1, true);
            
            var Sign_r = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_sign_right", true, HammerTyp);
            Sign_r.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Sign_r.Category.Add(PieceManager.BuildPieceCategory.Furniture);
            Sign_r.RequiredItems.Add("Wood", 2, true);
            Sign_r.RequiredItems.Add("Coal", 1, true);
            
            var Sign1 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_sign_01", true, HammerTyp);
            Sign1.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Sign1.Category.Add(PieceManager.BuildPieceCategory.Furniture);
            Sign1.RequiredItems.Add("Wood", 4, true);
            // Sign 01 and sign 02 cost 4 Wood and 2 Coal, twice the other four signs.
            Sign1.RequiredItems.Add("Coal", 2, true);
            
            var Sign2 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_sign_02", true, HammerTyp);
            Sign2.Crafting.Set(PieceManager.CraftingTable.Workbench);
            Sign2.Category.Add(PieceManager.BuildPieceCategory.Furniture);
            Sign2.RequiredItems.Add("Wood", 4, true);
            Sign2.RequiredItems.Add("Coal", 2, true);
            
            var WashingLine = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_washing_line", true, HammerTyp);
            WashingLine.Crafting.Set(PieceManager.CraftingTable.Workbench);
            WashingLine.Category.Add(PieceManager.BuildPieceCategory.Furniture);
            WashingLine.RequiredItems.Add("Wood", 4, true);
            // The washing line combines three materials at a Workbench: 4 Wood, 2 DeerHide and 1
            // Root.
            WashingLine.RequiredItems.Add("DeerHide", 2, true);
            WashingLine.RequiredItems.Add("Root", 1, true);
            
            var lamp1 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_Lamp_Post_01", true, HammerTyp);
            // Lamp posts need a Forge. Post 01 costs 6 Iron, 2 MushroomYellow, 2 Stone and 1
            // Chain. Post 02 leaves out the Stone and takes 4 Iron, and post 03 also leaves out
            // the Chain.
            lamp1.Crafting.Set(PieceManager.CraftingTable.Forge);
            lamp1.Category.Add(PieceManager.BuildPieceCategory.Furniture);
            lamp1.RequiredItems.Add("Iron", 6, true);
            lamp1.RequiredItems.Add("MushroomYellow", 2, true);
            lamp1.RequiredItems.Add("Stone", 2, true);
            lamp1.RequiredItems.Add("Chain", 1, true);
            
            var lamp2 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_Lamp_Post_02", true, HammerTyp);
            lamp2.Crafting.Set(PieceManager.CraftingTable.Forge);
            lamp2.Category.Add(PieceManager.BuildPieceCategory.Furniture);
            lamp2.RequiredItems.Add("Iron", 4, true);
            lamp2.RequiredItems.Add("MushroomYellow", 2, true);
            lamp2.RequiredItems.Add("Chain", 1, true);
            
            var lamp3 = new PieceManager.BuildPiece(PieceManager.PiecePrefabManager.RegisterAssetBundle("calsatra"), "MS_Lamp_Post_03", true, HammerTyp);
            lamp3.Crafting.Set(PieceManager.CraftingTable.Forge);
            lamp3.Category.Add(PieceManager.BuildPieceCategory.Furniture);
            lamp3.RequiredItems.Add("Iron", 4, true);
            // The last piece registered: 4 Iron and 2 MushroomYellow, the simplest of the three
            // lamp recipes.
            lamp3.RequiredItems.Add("MushroomYellow", 2, true);

            // Applies this assembly's patch classes, AddItemToTree among them, through the
            // GUID-named Harmony instance. No tree gets the leaf drop from a TreeBase.Awake that
            // ran before this line.
            _harmony.PatchAll(Assembly.GetExecutingAssembly());
            // Starts watching the config file last, after every entry a reload could touch has
            // been bound.
            SetupWatcher();
        }
 
        /// <summary>
        /// Unity calls this when the plugin object is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            // Writes the current entry values, including any changed at runtime or received
            // through sync, back to the .cfg file.
            Config.Save();
        }
        
        /// <summary>
        /// Builds the file watcher that keeps the bound entries in step with edits made to the .cfg
        /// file while the game runs.
        /// </summary>
        private void SetupWatcher()
        {
            // Watches the BepInEx config folder, with the plugin's file name as the filter, so
            // edits to other plugins' files raise no events here.
            watcher = new(BepInEx.Paths.ConfigPath, ConfigFileName);
            // Changed, Created and Renamed all lead to the same reload. Deletion is not
            // subscribed, and ReadConfigValues also returns early when the file is missing.
            watcher.Changed += ReadConfigValues;
            watcher.Created += ReadConfigValues;
            watcher.Renamed += ReadConfigValues;
            // With subdirectories included, a file of the same name in a subfolder also matches
            // the filter and triggers a reload of the main file.
            watcher.IncludeSubdirectories = true;
            // Marshals the watcher's events from its pool thread onto the main Unity thread
            // through BepInEx's ThreadingHelper, so Config.Reload does not run alongside game
            // code.
            watcher.SynchronizingObject = ThreadingHelper.SynchronizingObject;
            // Set last, after the handlers and options are in place, so no event is raised before
            // they exist.
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Handler shared by the three subscribed watcher events. It does not read the event
        /// arguments, so a rename and a content change both lead to the same full reload of the one
        /// file.
        /// </summary>
        private void ReadConfigValues(object sender, FileSystemEventArgs e)
        {
            // If the file is absent when the event arrives, for example after it was renamed away
            // from the watched name, the method returns without reloading.
            if (!File.Exists(ConfigFileFullPath)) return;
            try
            {
                // Debug level, so the line shows only when the BepInEx log is set to include debug
                // output.
                CalsaTraLogger.LogDebug("ReadConfigValues called");
                // Re-reads the file into every entry bound on this Config, the two synced ones
                // included. HammerTyp and the registered pieces are not recomputed from the new
                // values.
                Config.Reload();
            }
            catch
            {
                // Any exception from the reload is caught and reported as these two error lines,
                // so it does not propagate out of the watcher's event call.
                CalsaTraLogger.LogError($"There was an issue loading your {ConfigFileName}");
                CalsaTraLogger.LogError("Please check your config entries for spelling and format!");
            }
        }

        #region ConfigOptions

        /// <summary>
        /// Binds an entry and registers it with ConfigSync in one step. Both entries made in Awake
        /// go through here, so each is synced and its description states whether it is.
        /// </summary>
        ConfigEntry<T> config<T>(string group, string name, T value, ConfigDescription description, bool synchronizedSetting = true)
        {
            // Appends the sync state to the description and keeps its acceptable values and tags.
            // For example, with synchronizedSetting true, the text On: locked becomes On: locked
            // [Synced with Server].
            ConfigDescription extendedDescription = new(
                description.Description +
                (synchronizedSetting ? " [Synced with Server]" : " [Not Synced with Server]"),
                description.AcceptableValues, description.Tags);
            // Config.Bind creates the entry, or returns the existing one carrying the value from
            // the file. The value passed in is only the default.
            ConfigEntry <T> configEntry = Config.Bind(group, name, value, extendedDescription);

            // Every entry bound here is registered, synced or not. The flag set on the next line
            // decides whether ServerSync shares its value.
            SyncedConfigEntry<T> syncedConfigEntry = ConfigSync.AddConfigEntry(configEntry);
            syncedConfigEntry.SynchronizedConfig = synchronizedSetting;

            // Returns the plain BepInEx entry, so callers read .Value without touching the sync
            // wrapper.
            return configEntry;
        }

        /// <summary>
        /// Convenience overload: it wraps a plain string in a ConfigDescription with no
        /// acceptable-value range and no tags, then defers to the overload above.
        /// </summary>
        ConfigEntry<T> config<T>(string group, string name, T value, string description, bool synchronizedSetting = true) => config(group, name, value, new ConfigDescription(description), synchronizedSetting);

        /// <summary>
        /// Holder class that the configuration manager plugin looks up by name among an entry's
        /// tags.
        /// </summary>
        class ConfigurationManagerAttributes
        {
            /// <summary>
            /// When an instance of this class is passed in an entry's tags, a value of false hides
            /// that entry from the configuration manager's window.
            /// </summary>
            public bool? Browsable = false;
        }

        /// <summary>
        /// Acceptable-value descriptor for KeyboardShortcut entries. It accepts any value and
        /// serves to list the valid key names in the file's comment.
        /// </summary>
        class AcceptableShortcuts : AcceptableValueBase
        {
            public AcceptableShortcuts() : base(typeof(KeyboardShortcut))
            {
            }

            /// <summary>
            /// Returns the input unchanged, so no value is adjusted.
            /// </summary>
            public override object Clamp(object value) => value;
            /// <summary>
            /// Every value passes the validation check.
            /// </summary>
            public override bool IsValid(object value) => true;

            /// <summary>
            /// Produces one comment line for the .cfg file that lists every key code
            /// KeyboardShortcut knows, separated by commas.
            /// </summary>
            public override string ToDescriptionString() =>
                "# Acceptable values: " + string.Join(", ", KeyboardShortcut.AllKeyCodes);
        }

        #endregion
        
        /// <summary>
        /// Harmony postfix on TreeBase.Awake. PatchAll at the end of the plugin's Awake applies it.
        /// </summary>
        [HarmonyPatch(typeof(TreeBase), "Awake")]
        static class AddItemToTree
        {
            /// <summary>
            /// Runs after each tree object's own Awake, once per object, and appends a leaf entry
            /// to the list of drops that object yields when destroyed.
            /// </summary>
            private static void Postfix(TreeBase __instance)
            {
                // Adds MS_leaf with a stack of 4 to 12 and a weight of 1, which counts relative to
                // the weights of the table's other entries. The prefab is looked up in
                // ObjectDB.instance at this moment, so the item has to be registered there by the
                // time a tree wakes.
                __instance.m_dropWhenDestroyed.m_drops.Add(
                    new DropTable.DropData
                    {
                        m_item = ObjectDB.instance.GetItemPrefab("MS_leaf"),
                        m_stackMin = 4,
                        m_stackMax = 12,
                        m_weight = 1f
                    });
            }
        }
    }
}
