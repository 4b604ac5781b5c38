// Replacement for the PieceManager helper library: it keeps each build piece with its prefab, piece table, crafting
// station, categories and requirements. Putting them into the game's hammer menus is the game's part, not here.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace PieceManager
{
    public enum CraftingTable
    {
        Workbench,
        StoneCutter,
        Forge
    }

    public enum BuildPieceCategory
    {
        Building,
        Furniture,
        Misc
    }

    public static class PiecePrefabManager
    {
        private static readonly Dictionary<string, AssetBundle> bundles = new();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AssetBundle RegisterAssetBundle(string assetBundleFileName) => LoadAssetBundle(assetBundleFileName, Assembly.GetCallingAssembly());

        // Loads a bundle once, from the resource of the plugin's assembly whose name ends with the file name.
        internal static AssetBundle LoadAssetBundle(string assetBundleFileName, Assembly assembly)
        {
            if (!bundles.TryGetValue(assetBundleFileName, out AssetBundle bundle))
            {
                string resource = System.Array.Find(assembly.GetManifestResourceNames(), name => name.EndsWith(assetBundleFileName));
                bundle = AssetBundle.LoadFromStream(assembly.GetManifestResourceStream(resource));
                bundles[assetBundleFileName] = bundle;
            }
            return bundle;
        }
    }

    public class BuildPiece
    {
        public static readonly List<BuildPiece> RegisteredPieces = new();

        public readonly GameObject Prefab;
        public readonly string PieceTable;
        public readonly CraftingStationConfig Crafting = new();
        public readonly BuildPieceCategoryList Category = new();
        public readonly RequiredResourcesList RequiredItems = new();

        /// <summary>
        /// This stub never reads addToCustom and keeps customPieceTable exactly as passed, empty by
        /// default, while the library uses addToCustom to choose between that custom table and the
        /// vanilla hammer.
        /// </summary>
        public BuildPiece(AssetBundle bundle, string prefabName, bool addToCustom = false, string customPieceTable = "")
        {
            Prefab = bundle.LoadAsset<GameObject>(prefabName);
            PieceTable = customPieceTable;
            RegisteredPieces.Add(this);
        }
    }

    public class CraftingStationConfig
    {
        public CraftingTable Table;

        public void Set(CraftingTable table)
        {
            Table = table;
        }
    }

    public class BuildPieceCategoryList
    {
        public readonly List<BuildPieceCategory> Categories = new();

        public void Add(BuildPieceCategory category)
        {
            Categories.Add(category);
        }
    }

    public class RequiredResourcesList
    {
        public readonly List<(string Item, int Amount, bool Recover)> Requirements = new();

        public void Add(string item, int amount, bool recover)
        {
            Requirements.Add((item, amount, recover));
        }
    }
}
