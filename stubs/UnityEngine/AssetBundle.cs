// Stand-in for the Unity engine's asset bundles (UnityEngine): a plain stand-in. A bundle here is a
// zip archive whose entries are its assets; LoadAsset<TextAsset>(name) gives the entry named so
// (with or without its extension) as a text asset.
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        byte[] data;

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) return null;
            return new AssetBundle { data = File.ReadAllBytes(path), name = Path.GetFileNameWithoutExtension(path) };
        }

        public static AssetBundle LoadFromMemory(byte[] binary) { return new AssetBundle { data = binary, name = "" }; }

        public T LoadAsset<T>(string assetName) where T : Object
        {
            if (data == null) return null;
            using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                foreach (ZipArchiveEntry e in zip.Entries)
                {
                    if (e.FullName != assetName && Path.ChangeExtension(e.FullName, null) != assetName) continue;
                    MemoryStream m = new MemoryStream();
                    using (Stream s = e.Open()) s.CopyTo(m);
                    TextAsset t = new TextAsset(m.ToArray()) { name = assetName };
                    return t as T;
                }
            return null;
        }

        public void Unload(bool unloadAllLoadedObjects) { data = null; }
    }
}
