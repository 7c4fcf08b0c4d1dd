/*
 * Supplies asset bundle dependency lists from a JSON text asset in which each key is a bundle name
 * and each value an array of its dependencies. Initialize registers the manifest with the resource
 * manager before loading, fills in the parsed JSON when the asset arrives, and unregisters the
 * manifest when nothing could be parsed; initOK runs in both cases.
 */
using System;
using UnityEngine;
using SimpleJson;

namespace LuaFramework
{
    public class JsonManifest : IDependenceManifest
    {
        private JsonObject m_JsonObject;
        private string manifestName;

        private JsonManifest(string manifestName)
        {
            this.manifestName = manifestName;
        }

        public string ManifestName
        {
            get
            {
                return manifestName;
            }
        }

        public string[] GetAllDependencies(string assetBundleName)
        {
            // Before the asset has loaded, or for an unknown bundle, an empty array is returned
            // rather than null.
            if (m_JsonObject == null || !m_JsonObject.ContainsKey(assetBundleName)) return new string[0];
            JsonArray array = (JsonArray)m_JsonObject[assetBundleName];
            string[] deps = new string[array.Count];
            array.CopyTo(deps);
            return deps;
        }

        /// <summary>
        /// 加载依赖表（Json格式）。
        /// </summary>
        public static void Initialize(string manifestName, Action initOK = null)
        {
            JsonManifest manifest = new JsonManifest(manifestName);

            ResourceManager resManager = LuaHelper.GetResManager();

            resManager.RegisterDependenceManifest(manifest);

            resManager.LoadAsset<TextAsset>(manifestName, new [] { manifestName }, objs => {

                if (objs.Length > 0)
                {
                    TextAsset ta = objs[0] as TextAsset;
                    if (ta != null && !string.IsNullOrEmpty(ta.text))
                    {
                        manifest.m_JsonObject = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(ta.text);
                    }
                }

                if(manifest.m_JsonObject == null)
                    resManager.UnRegisterDependenceManifest(manifest);

                if (initOK != null) {
                    initOK();
                }
            });
        }
    }
}
