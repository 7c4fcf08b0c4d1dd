using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Loads asset bundles, from the packed archives (BD*.dat, read by BigDataReader) when they
    /// hold them, else from the bundle file under DataPath or the streaming assets; a bundle's
    /// dependencies, named by the registered manifests, are loaded first.
    /// </summary>
    public class ResourceManager : Manager
    {
        /// <summary>Whether the outer archives under DataPath are read too.</summary>
        public bool readOuter;

        BigDataReader bigData;
        readonly Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
        readonly List<IDependenceManifest> manifests = new List<IDependenceManifest>();

        BigDataReader BigData
        {
            get
            {
                if (bigData == null)
                {
                    bigData = new BigDataReader();
                    bigData.init(readOuter);
                }
                return bigData;
            }
        }

        /// <summary>
        /// Picks up the archives published since the reader was opened.
        /// </summary>
        public void RefreshBigData()
        {
            if (readOuter)
            {
                BigData.refresh();
            }
        }

        public void RegisterDependenceManifest(IDependenceManifest manifest)
        {
            manifests.Add(manifest);
        }

        public void UnRegisterDependenceManifest(IDependenceManifest manifest)
        {
            manifests.Remove(manifest);
        }

        public AssetBundle LoadAssetBundleFromFile(string abName)
        {
            AssetBundle ab;
            if (bundles.TryGetValue(abName, out ab))
            {
                return ab;
            }
            foreach (IDependenceManifest manifest in manifests.ToArray())
            {
                foreach (string dependence in manifest.GetAllDependencies(abName))
                {
                    LoadAssetBundleFromFile(dependence);
                }
            }
            byte[] data = BigData.GetBuffer(abName);
            if (data != null)
            {
                ab = AssetBundle.LoadFromMemory(data);
            }
            else
            {
                string path = Util.DataPath + abName;
                ab = AssetBundle.LoadFromFile(File.Exists(path) ? path : Util.StreamingAssetsPath() + abName);
            }
            if (ab != null)
            {
                bundles[abName] = ab;
            }
            return ab;
        }

        /// <summary>
        /// Loads the named assets of a bundle and hands them to the callback (an empty array when
        /// the bundle is missing).
        /// </summary>
        public void LoadAsset<T>(string abName, string[] assetNames, Action<UnityEngine.Object[]> action) where T : UnityEngine.Object
        {
            List<UnityEngine.Object> result = new List<UnityEngine.Object>();
            AssetBundle ab = LoadAssetBundleFromFile(abName);
            if (ab != null)
            {
                foreach (string name in assetNames)
                {
                    T asset = ab.LoadAsset<T>(name);
                    if (asset != null)
                    {
                        result.Add(asset);
                    }
                }
            }
            if (action != null)
            {
                action(result.ToArray());
            }
        }

        public void UnloadAssetBundle(string abName)
        {
            AssetBundle ab;
            if (bundles.TryGetValue(abName, out ab))
            {
                ab.Unload(true);
                bundles.Remove(abName);
            }
        }

        void OnDestroy()
        {
            if (bigData != null)
            {
                bigData.closeFileStream();
            }
        }
    }

    /// <summary>
    /// Lua's access to the framework's managers.
    /// </summary>
    public static class LuaHelper
    {
        public static ResourceManager GetResManager()
        {
            return AppFacade.Instance.GetManager<ResourceManager>("ResourceManager");
        }
    }
}
