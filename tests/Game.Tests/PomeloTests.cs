/*
 * Drives the network clients from Lua against a local PomeloServer and checks what reaches the Lua
 * handlers. The Lua module writes each handshake, state change and handler call as a line in
 * net.log. The tests poll log() with Frames.Until until the expected line shows up. Session runs
 * one full connect, request, push, notify and disconnect sequence for either client kind. The last
 * test checks how PomeloManager numbers, finds and disposes its clients.
 */
using System.Linq;
using LuaFramework;
using Servers;
using UnityEngine;
using Xunit;

public class PomeloTests
{
    /// <summary>
    /// The table is named 'net' to match the module name given to Create, so the client's callbacks
    /// land here. Each callback appends one line, so log() returns the history in call order,
    /// joined by newlines.
    /// </summary>
    const string Module = @"
        net = { log = {} }
        function net.handshake(data) net.log[#net.log + 1] = 'handshake ' .. tostring(data) end
        function net.netWorkChanged(state) net.log[#net.log + 1] = 'state ' .. tostring(state) end
        function net.handlerMessage(handler, route, data) net.log[#net.log + 1] = handler .. ' ' .. route .. ' ' .. tostring(data) end
        function log() return table.concat(net.log, '\n') end
        function Main() end";

    static void Session(string kind, int port)
    {
        using (PomeloServer server = new PomeloServer())
        {
            LuaInterface.LuaState lua = LuaStart.Run(Module);
            // PomeloClientEx talks to the server's TCP port, and any other kind talks to the web
            // port.
            port = kind == "PomeloClientEx" ? server.TcpPort : server.WebPort;
            lua.DoString(@"
                client = LuaFramework." + kind + @".Create('net', 3)
                first = client:Connect('127.0.0.1', " + port + @")
                second = client:Connect('127.0.0.1', " + port + ")");
            Frames.Until(() => ((string)lua.Eval("return log()")).Contains("handshake"));
            // The first Connect is expected to return 0, and each Connect made while already
            // connecting or connected returns 1.
            Assert.Equal(new object[] { 0.0, 1.0, 1.0 }, lua.DoString("return first, second, client:Connect('127.0.0.1', " + port + ")"));
            string log = (string)lua.Eval("return log()");
            Assert.StartsWith("state CONNECTING\nstate CONNECTED\nhandshake", log);

            lua.DoString(@"
                client:On('onChat', 'chatHandler')
                client:Request('area.join', '{""a"":1,""e"":{},""push"":""onChat""}', function(route, data) reply = route .. ' ' .. data end)
                client:Request('area.named', 'namedHandler', '{""b"":2}')
                client:Notify('area.note', '{""c"":3,""empty"":{}}')");
            Frames.Until(() => lua.Eval("return reply") != null && ((string)lua.Eval("return log()")).Contains("chatHandler") && ((string)lua.Eval("return log()")).Contains("namedHandler"));
            // The echoed request no longer has the empty object "e". The "push" field produces an
            // onChat push from area.join, which On routes to chatHandler through
            // net.handlerMessage.
            Assert.Equal("area.join {\"route\":\"area.join\",\"request\":{\"a\":1,\"push\":\"onChat\"}}", lua.Eval("return reply"));
            Assert.Contains("chatHandler onChat {\"from\":\"area.join\"}", (string)lua.Eval("return log()"));
            Assert.Contains("namedHandler area.named {\"route\":\"area.named\",\"request\":{\"b\":2}}", (string)lua.Eval("return log()"));
            Frames.Until(() => server.Received.Any(r => r.Key == "area.note"));
            // The notify reaches the server with its empty object dropped as well.
            Assert.Equal("{\"c\":3}", server.Received.First(r => r.Key == "area.note").Value);

            lua.DoString("client:Disconnect()");
            Frames.Until(() => ((string)lua.Eval("return log()")).EndsWith("state DISCONNECTED"));
            // After Disconnect the host and port are cleared, while the module and id stay.
            Assert.Equal(new object[] { "", 0.0, "net", 3.0 }, lua.DoString("return client.Host, client.Port, client.Module, client.Id"));
        }
    }

    [Fact]
    public void TcpSessionFromLua() { Session("PomeloClientEx", 0); }

    [Fact]
    public void WebSessionFromLua() { Session("WebPomeloClientEx", 0); }

    [Fact]
    public void ManagerNumbersFindsAndDisposesItsClients()
    {
        using (PomeloServer server = new PomeloServer())
        {
            LuaInterface.LuaState lua = LuaStart.Run(Module.Replace("function Main() end", @"function Main()
                pm = LuaFramework.LuaHelperEx.GetPomeloManager()
                a, b, w = pm:CreatePomeloClient('net'), pm:CreatePomeloClient('other'), pm:CreateWebPomeloClient('net')
                a:Connect('127.0.0.1', " + server.TcpPort + ") end"));
            // Numbering is kept separately per client kind. The two TCP clients get 1 and 2
            // whatever their module, and the web client starts again at 1. Each getter finds a
            // client either by module name or by number.
            Assert.Equal(new object[] { 1.0, 2.0, 1.0, true, true, true, true },
                lua.DoString("return a.Id, b.Id, w.Id, pm:GetPomeloClient('other') == b, pm:GetPomeloClient(1) == a, pm:GetWebPomeloClient('net') == w, pm:GetWebPomeloClient(1) == w"));
            Assert.Contains("invalid arguments to method: LuaFramework.PomeloManager.GetPomeloClient", (string)lua.Eval("return select(2, pcall(pm.GetPomeloClient, pm, {}))"));
            Frames.Until(() => ((string)lua.Eval("return log()")).Contains("handshake"));
            lua.DoString("pm:GetPomeloClient('net'):Request('area.join', '{\"a\":1}', function(route, data) reply = data end)");
            Frames.Until(() => lua.Eval("return reply") != null);
            Assert.Equal("{\"route\":\"area.join\",\"request\":{\"a\":1}}", lua.Eval("return reply"));
            using (ExceptionLog log = new ExceptionLog())
            {
                // Destroying the manager's GameObject while a client is connected must log no
                // exception.
                UnityEngine.Object.DestroyImmediate(AppFacade.Instance.GetManager<PomeloManager>("PomeloManager").gameObject);
                Assert.Null(log.Message);
            }
        }
    }
}
