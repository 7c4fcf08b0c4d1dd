/*
 * Wraps one web Pomelo client for a named module and turns its network callbacks into calls queued
 * on UnityThreadHelper's dispatcher. Connect builds the client and chains initialisation,
 * connection and a handshake callback, and Request, Notify and On send through that client, so
 * Connect must run first. Replies go either to a caller-supplied action or, by handler name, to
 * the module's handlerMessage function through Util.CallMethod.
 */
using UnityEngine;
using Pomelo.WebClient;
using SimpleJson;
using System;
using System.Collections.Generic;

namespace LuaFramework
{
    public class WebPomeloClientEx
    {
        PomeloClient pomeloClient;
        private string module;
        private int cid;
        private NetWorkState netWorkState;

        private string host;
        private int port;

        public WebPomeloClientEx(string module, int cid)
        {
            this.module = module;
            this.cid = cid;
        }

        public string Module { get { return module; } }
        public int Id { get { return cid; } }

        public string Host { get { return host; } }
        public int Port { get { return port; } }

        public static WebPomeloClientEx Create(string module, int cid)
        {
            return new WebPomeloClientEx(module, cid);
        }

        public object[] CallMethod(string func, params object[] args)
        {
            return Util.CallMethod(module, func, args);
        }

        public int Connect(string host, int port)
        {
            // While a connection is in progress or open, this returns 1 and leaves the existing
            // client alone. Otherwise a fresh client replaces any earlier one and 0 is returned.
            if (netWorkState == NetWorkState.CONNECTING || netWorkState == NetWorkState.CONNECTED)
            {
                return 1;
            }
            var newHost = UtilEx.GetIPv6(host, null);
            this.host = newHost;
            this.port = port;
            pomeloClient = new PomeloClient();
            // The module's netWorkChanged call is queued before the field is updated, so Connect's
            // guard sees the new state at once while the handler runs later from the dispatcher.
            pomeloClient.NetWorkStateChangedEvent += (state) =>
            {
                ProcessMessage("netWorkChanged", state);
                netWorkState = state;
            };
            // Connecting starts only after initClient reports completion, and the handshake reply
            // is then forwarded to the module's handshake function.
            pomeloClient.initClient(newHost, port, () =>
            {
                // handshake
                pomeloClient.connect(null, data =>
                {
                    ProcessMessage("handshake", data);
                });
            });
            return 0;
        }

        private void ProcessMessage(Action<string,string> action, string route, string json)
        {
            UnityThreadHelper.Dispatcher.Dispatch(() => action.Invoke(route, json));
        }

        void RemoveEmptyValues(JsonObject msg)
        {
            // Keys are copied first because removing entries while enumerating the key collection
            // would throw. Only top-level values that are empty objects are dropped, so
            // {"a":{},"b":1,"c":{"d":{}}} becomes {"b":1,"c":{"d":{}}}.
            List<string> keyList = new List<string>(msg.Keys);
            foreach (string key in keyList)
            {
                var jsonObject = msg[key] as JsonObject;
                if (jsonObject != null && jsonObject.Keys.Count == 0)
                {
                    msg.Remove(key);
                }
            }
        }

        public void Request(string route, string json, Action<string, string> action)
        {
            // Empty object values are stripped here, but the handler-name overloads below send the
            // parsed object unchanged.
            var msg = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(json);
            RemoveEmptyValues(msg);

            pomeloClient.request(route, msg, data =>
            {
                ProcessMessage(action, route, data.ToString());
            });
        }

        public void Request(string route, string handler)
        {
            pomeloClient.request(route, data =>
            {
                // The module's handlerMessage function receives the handler name, the route and
                // the reply data, in that order.
                ProcessMessage("handlerMessage", handler, route, data);
            });
        }

        public void Request(string route, string handler, string json)
        {
            var msg = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(json);
            Request(route, handler, msg);
        }

        public void Request(string route, string handler, JsonObject msg)
        {
            pomeloClient.request(route, msg, data =>
            {
                ProcessMessage("handlerMessage", handler, route, data);
            });
        }

        /// <summary>
        /// 请求无返回
        /// </summary>
        public void Notify(string route)
        {
            // Sends an empty JSON object as the body.
            Notify(route, new JsonObject());
        }

        /// <summary>
        /// 通过json string 请求无返回
        /// </summary>
        public void Notify(string route, string json)
        {
            var msg = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(json);
            Notify(route, msg);
        }

        /// <summary>
        /// 通过json object 请求无返回
        /// </summary>
        public void Notify(string route, JsonObject msg)
        {
            RemoveEmptyValues(msg);
            pomeloClient.notify(route, msg);
        }

        //监听事件 route：监听的事件  handler：监听到消息后调用的函数
        public void On(string route, string handler)
        {
            pomeloClient.on(route, data =>
            {
                ProcessMessage("handlerMessage", handler, route, data);
            });
        }
        public void On(string route, Action<string, string> action)
        {
            pomeloClient.on(route, data =>
            {
                ProcessMessage(action, route, data.ToString());
            });
        }

        /// <summary>
        /// 在主线程处理消息数据
        /// </summary>
        private void ProcessMessage(string handler, params object[] data)
        {
            // The module function is queued rather than called here, and its return value never
            // reaches the caller.
            UnityThreadHelper.Dispatcher.Dispatch(() =>
            {
                return CallMethod(handler, data);
            });
        }

        public void Disconnect()
        {
            // netWorkState is left as it is and changes only through the client's state event.
            pomeloClient.disconnect();
            host = string.Empty;
            port = 0;
        }

        internal void Dispose()
        {
            // Nothing needs releasing if Connect was never called, since the client is created
            // only there.
            if (pomeloClient != null)
            {
                pomeloClient.Dispose();
            }
        }
    }
}
