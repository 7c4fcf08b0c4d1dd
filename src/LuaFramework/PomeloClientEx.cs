/*
 * Wraps a Pomelo client for script code: each instance carries a script module name and an id, and
 * every reply, push or connection change is passed to that module on the main thread. Connect must
 * come first, because request, notify and on all use the client it creates, and connection setup
 * runs on a worker thread. Replies reach scripts either through a supplied delegate with the route
 * and JSON text, or through the module's handlerMessage function with the handler name, route and
 * data.
 */
using System;
using System.Net.NetworkInformation;
using Pomelo.DotNetClient;
using SimpleJson;

namespace LuaFramework
{
    /// <summary>
    /// 这个类主要是让Lua调用的时候保证参数跟lua send 那边的参数的列表是一样的。<br/>
    /// </summary>
    public class PomeloClientEx
    {
        private PomeloClient pomeloClient;
        private string module;
        private int cid;

        private NetWorkState netWorkState;

        private string host;

        private int port;

        public PomeloClientEx(string module, int cid)
        {
            this.module = module;
            this.cid = cid;
        }

        public string Module
        {
            get
            {
                return module;
            }
        }

        public int Id
        {
            get
            {
                return cid;
            }
        }

        public string Host
        {
            get
            {
                return host;
            }
        }

        public int Port
        {
            get
            {
                return port;
            }
        }

        public static PomeloClientEx Create(string module, int cid)
        {
            return new PomeloClientEx(module, cid);
        }



        public object[] CallMethod(string func, params object[] args)
        {
            return Util.CallMethod(module, func, args);
        }

        public int Connect(string host, int port)
        {
            // Returns 1 and does nothing while a connection is under way or up; 0 means a new
            // attempt started, with a fresh client replacing any earlier one.
            if (netWorkState == NetWorkState.CONNECTING || netWorkState == NetWorkState.CONNECTED)
                return 1;

            // The host goes through UtilEx.GetIPv6, and the result is what gets stored and
            // connected to.
            string v6Host = UtilEx.GetIPv6(host, null);
            this.host = v6Host;
            this.port = port;
            pomeloClient = new PomeloClient();
            // Each state change is queued to the module's netWorkChanged function and stored, so
            // later Connect calls see the current state.
            pomeloClient.NetWorkStateChangedEvent += (state) =>
            {
                ProcessMessage("netWorkChanged", state);
                netWorkState = state;
             };
            // Setup and handshake run off the main thread, so the state is CONNECTING from here on;
            // replies reach script code through the main thread dispatcher.
            netWorkState = NetWorkState.CONNECTING;
            UnityThreadHelper.CreateThread(() =>
            {
                pomeloClient.initClient(v6Host, port, () =>
                {
                    pomeloClient.connect(null, (data) =>
                    {
                        ProcessMessage("handshake", data);
                    });
                });
            });

            return 0;

        }

        /// <summary>
        /// Runs delegate-based replies on the main thread with the route and the JSON text.
        /// </summary>
        private void ProcessMessage(Action<string, string> action, string route, string json)
        {
            UnityThreadHelper.Dispatcher.Dispatch(() =>
            {
                action(route, json);
            });
        }

        /// <summary>
        /// 移除空的键值对, 用于解决 JsonObject为空是 jsonData["quantity"] = {} 的错误 <br/>
        /// </summary>
        /// <param name="msg"></param>
        private void RemoveEmptyValues(JsonObject msg)
        {

            // Keys are copied first because entries are removed while iterating. Only top-level
            // empty objects go, e.g. {"a":{},"b":1} becomes {"b":1}, while empty objects nested
            // deeper stay.
            var keys = new System.Collections.Generic.List<string>(msg.Keys);
            foreach (var item in keys)
            {
                JsonObject jsonObject = msg[item] as JsonObject;
                if (jsonObject != null)
                {
                    if (jsonObject.Keys.Count == 0)
                    {
                        msg.Remove(item);
                    }
                }
            }
        }

        #region request
        // request 是客户端向服务器发起请求，并可获得服务器响应的过程
        public void Request(string route, string json, Action<string, string> action)
        {
            // This overload strips empty objects before sending; the handler-based overloads send
            // the parsed object unchanged.
            JsonObject jsonData = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(json);
            RemoveEmptyValues(jsonData);
            pomeloClient.request(route, jsonData, (data) =>
            {
                ProcessMessage(action, route, data.ToString());
            });
        }

        public void Request(string route, string handler)
        {
            // Sends with no body; the reply reaches handlerMessage as handler, route and data.
            pomeloClient.request(route, (data) =>
            {
                ProcessMessage("handlerMessage", handler, route, data);
            });
        }

        public void Request(string route, string handler, string json)
        {
            var jsonData = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(json);
            Request(route, handler, jsonData);
        }

        public void Request(string route, string handler, JsonObject msg)
        {
            pomeloClient.request(route, msg, (data) =>
            {
                ProcessMessage("handlerMessage", handler, route, data);
            });
        }
        #endregion
        #region notify
        public void Notify(string route)
        {
            // An empty object is sent as the body.
            Notify(route, new JsonObject());
        }
        public void Notify(string route, string json)
        {
            var msg = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(json);
            Notify(route, msg);
        }

        public void Notify(string route, JsonObject msg)
        {
            RemoveEmptyValues(msg);
            pomeloClient.notify(route, msg);
        }
        #endregion
        #region on
        public void On(string route, string handler)
        {
            // Each server push on the route is forwarded to handlerMessage together with the
            // handler name and the route.
            pomeloClient.on(route, (data) =>
            {
                ProcessMessage("handlerMessage", handler, route, data);
            });
        }

        public void On(string route, Action<string, string> action)
        {
            pomeloClient.on(route, (data) =>
            {
                ProcessMessage(action, route, data.ToString());
            });
        }
        #endregion
        /// <summary>
        /// 因为 LUA 中无法在回调中生成新的LuaTable
        /// </summary>
        private void ProcessMessage(string handler, params object[] data)
        {
            // Queues a call on the main thread to the module function named by handler, with data
            // as its arguments.
            UnityThreadHelper.Dispatcher.Dispatch(() =>
            {
                return CallMethod(handler, data);
            });
        }

        public void Disconnect()
        {
            pomeloClient.disconnect();
            // Host and port are cleared here, while netWorkState changes only when the client
            // raises a state event.
            host = String.Empty;
            port = 0;
        }

        internal void Dispose()
        {
            // Before Connect there is no client, so nothing is disposed.
            if (pomeloClient != null)
            {
                pomeloClient.Dispose();
            }
        }
    }
}
