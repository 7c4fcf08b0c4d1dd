/*
 * Keeps a registry of native and web Pomelo client wrappers. Each wrapper is created with a module
 * name and a sequential id, can be looked up by either key, and is disposed along with the rest
 * when this component is destroyed. Awake prepares the thread helper whose dispatcher
 * WebPomeloClientEx uses.
 */
using UnityEngine;
using System.Collections.Generic;
using Pomelo.DotNetClient;
using Pomelo.WebClient;
using SimpleJson;

namespace LuaFramework
{
    public class PomeloManager : Manager
    {
        private List<PomeloClientEx> pomeloClientList = new List<PomeloClientEx>();

        private List<WebPomeloClientEx> webPomeloClientList = new List<WebPomeloClientEx>();

        public PomeloManager() { }

        void Awake()
        {
            Init();
        }

        void Init()
        {
            UnityThreadHelper.EnsureHelper();
        }

        /// <summary>
        /// 创建 Pomelo Client
        /// </summary>
        public PomeloClientEx CreatePomeloClient(string module)
        {
            // The id is the list size plus one, so the first client gets 1 and the third gets 3.
            // Native and web clients are counted separately, so both lists can hold an id of 1,
            // and duplicate module names are not rejected.
            var pc = PomeloClientEx.Create(module, pomeloClientList.Count + 1);
            pomeloClientList.Add(pc);
            return pc;
        }

        public PomeloClientEx GetPomeloClient(string module)
        {
            // Returns the first client added with this module, or null when none matches.
            return pomeloClientList.Find(obj => obj.Module == module);
        }

        public PomeloClientEx GetPomeloClient(int id)
        {
            return pomeloClientList.Find(obj => obj.Id == id);
        }

        /// <summary>
        /// 创建 Pomelo Web Client
        /// </summary>
        public WebPomeloClientEx CreateWebPomeloClient(string module)
        {
            var pc = WebPomeloClientEx.Create(module, webPomeloClientList.Count + 1);
            webPomeloClientList.Add(pc);
            return pc;
        }

        public WebPomeloClientEx GetWebPomeloClient(string module)
        {
            return webPomeloClientList.Find(obj => obj.Module == module);
        }

        public WebPomeloClientEx GetWebPomeloClient(int id)
        {
            return webPomeloClientList.Find(obj => obj.Id == id);
        }

        void OnDestroy()
        {
            // Clients are never removed from either list, so every one created is disposed here.
            foreach (var client in pomeloClientList)
            {
                client.Dispose();
            }

            foreach (var client in webPomeloClientList)
            {
                client.Dispose();
            }

            Debug.Log("~PomeloManager was destroy");
        }
    }

}
