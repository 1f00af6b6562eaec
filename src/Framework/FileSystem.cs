using System;
using System.Collections.Generic;
using Server.Tools.Pattern;
using UnityEngine;

namespace SolraViaEngine.GameEngine.FileSystem
{
    public static class AssetsPath
    {
        /// <summary>Type 0 is the roles' models.</summary>
        public const int ASSET_TYPE_BASE = 1;
        public const int ASSET_TYPE_DECORATION = 2;
        public const int ASSET_TYPE_MONSTER = 3;
        public const int ASSET_TYPE_SCENE = 4;

        private static readonly string[] Folders = { "Role", "Base", "Decoration", "Monster", "Scene" };

        public static string GetResPath(int assetType, string name)
        {
            return Folders[assetType] + "/" + name;
        }
    }

    /// <summary>
    /// Loads the game's resources. The art is not part of this client: each resource comes back as
    /// a blank placeholder, one per path.
    /// </summary>
    public class GResMgr : Singleton<GResMgr>
    {
        private readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

        /// <summary>Calls back with the resource; it does so before it returns.</summary>
        public void getRes(string path, Type type, bool async, Action<GameObject> callback)
        {
            GameObject res;
            if (!loaded.TryGetValue(path, out res))
            {
                res = new GameObject(path.TrimEnd('/'));
                res.AddComponent<Animation>();
                loaded[path] = res;
            }
            callback(res);
        }
    }

    public class AssetLoadResult
    {
        public UnityEngine.Object mainObj;
    }

    /// <summary>
    /// The asset bundles loaded, by asset type. Their assets are blank placeholders of the type
    /// asked; each bundle loaded goes into the download cache.
    /// </summary>
    public class AssetBundleMgr
    {
        private static AssetBundleMgr instance;
        private readonly Dictionary<int, HashSet<string>> bundles = new Dictionary<int, HashSet<string>>();

        public static AssetBundleMgr Instance()
        {
            return instance ?? (instance = new AssetBundleMgr());
        }

        public AssetLoadResult LoadAsset(string path, Type type, bool async, int assetType)
        {
            HashSet<string> ofType;
            if (!bundles.TryGetValue(assetType, out ofType))
                bundles[assetType] = ofType = new HashSet<string>();
            ofType.Add(path);
            Caching.MarkCached(path);
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = path;
            Debug.Log(string.Format("Loaded {0} {1}", type.Name, path));
            return new AssetLoadResult { mainObj = asset };
        }

        public void UnloadAssetBundle(int assetType, bool unloadAllLoadedObjects)
        {
            HashSet<string> ofType;
            int count = bundles.TryGetValue(assetType, out ofType) ? ofType.Count : 0;
            bundles.Remove(assetType);
            Debug.Log(string.Format("Unloaded {0} bundles of type {1}", count, assetType));
        }
    }
}
