/*
 * Runs mtNetWorkManager against a local EchoServer. Through the Lua mtNetWork table, it records
 * each connect, failure and received frame as one entry in a comma-joined event list. Sent frames
 * come back as id:body, so a full round trip shows as the same id and body returning. The Lua
 * answers from returnisopen and returnkey decide whether the cipher is used and which key it uses.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using GameServer;
using LuaFramework;
using LuaInterface;
using TinyNet;
using Xunit;

// mtNetWorkManager over TinyNet against the stand-in game server, with a test's own mtNetWork.
public class NetworkTests
{
    /// <summary>
    /// returnisopen wraps cipher in a table, and cipher stays 0 until Test.cipherOn sets it to 1;
    /// returnkey gives the same eight keys for any id.
    /// </summary>
    const string MainLua = @"
function Main() end
events = {}
cipher = 0
mtNetWork = {}
function mtNetWork.Connected() events[#events + 1] = 'Connected' end
function mtNetWork.ConnetFail() events[#events + 1] = 'ConnetFail' end
function mtNetWork.ConnetFailTip() events[#events + 1] = 'ConnetFailTip' end
function mtNetWork.OnSocket(id, body) events[#events + 1] = id .. ':' .. body end
function mtNetWork.returnisopen(n) return {cipher} end
function mtNetWork.returnkey(id) return {3, 1, 4, 1, 5, 9, 2, 6} end
Test = {}
function Test.events() return table.concat(events, ',') end
function Test.cipherOn() cipher = 1 end
";

    static mtNetWorkManager Start()
    {
        // em is static, so each test gets a fresh EncryptManager before the game starts and
        // carries over no key state.
        mtNetWorkManager.em = new EncryptManager();
        TestGame.Start(MainLua);
        return TestGame.Get<mtNetWorkManager>();
    }

    static string Events()
    {
        return (string)TestGame.Lua("events");
    }

    static void Send(mtNetWorkManager net, string body, int id)
    {
        // The body goes as ASCII bytes so that the echoed text can be compared directly.
        net.Send(new LuaByteBuffer(Encoding.ASCII.GetBytes(body)), id);
    }

    [Fact]
    public void SentFramesComeBackToOnSocket()
    {
        using (EchoServer server = new EchoServer())
        {
            mtNetWorkManager net = Start();
            net.connect(server.Address);
            TestGame.Until(() => Events() == "Connected");
            Send(net, "hello", 5);
            Send(net, "world!", 513);
            TestGame.Until(() => Events() == "Connected,5:hello,513:world!");
            net.CloseConnect();
            // These frames after CloseConnect show that closing from the client adds no further
            // event.
            TestGame.Frames(3);
            Assert.Equal("Connected,5:hello,513:world!", Events());
        }
    }

    [Fact]
    public void NoListenerGivesConnetFailThenTip()
    {
        // Binding port 0 and then stopping at once yields a local port with no listener, so the
        // connect is refused.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Start().connect("127.0.0.1:" + port);
        TestGame.Until(() => Events() == "ConnetFail,ConnetFailTip");
    }

    [Fact]
    public void ServerCloseGivesTipButCloseConnectDoesNot()
    {
        using (EchoServer server = new EchoServer())
        {
            mtNetWorkManager net = Start();
            net.connect(server.Address);
            TestGame.Until(() => Events() == "Connected");
            server.DropClients();
            TestGame.Until(() => Events() == "Connected,ConnetFailTip");

            net.connect(server.Address);
            TestGame.Until(() => Events() == "Connected,ConnetFailTip,Connected");
            net.CloseConnect();
            // The pause lets any close handling that runs outside frames happen first, so a late
            // ConnetFailTip would show up in the check.
            System.Threading.Thread.Sleep(100);
            TestGame.Frames(3);
            Assert.Equal("Connected,ConnetFailTip,Connected", Events());
        }
    }

    [Fact]
    public void CipherChangesWhatLeavesAndDecryptRestoresIt()
    {
        using (EchoServer server = new EchoServer())
        {
            mtNetWorkManager net = Start();
            TestGame.Lua("cipherOn");
            // recvKey matches returnkey's answer, so the echoed ciphered frame decrypts back to
            // the body.
            mtNetWorkManager.em.e.recvKey = new[] { 3, 1, 4, 1, 5, 9, 2, 6 };
            net.connect(server.Address);
            TestGame.Until(() => Events() == "Connected");
            Send(net, "secret-body", 2);
            TestGame.Until(() => Events() == "Connected,2:secret-body");
            Assert.Equal(1, mtNetWorkManager.em.returnisopen);
            byte[] sent = server.Received[0];
            // The frame starts with a 2-byte length and a 2-byte id. With the cipher on, neither
            // the id at offset 2 nor the body from offset 4 shows in plain.
            Assert.NotEqual(2, System.BitConverter.ToUInt16(sent, 2));
            Assert.NotEqual("secret-body", Encoding.ASCII.GetString(sent, 4, sent.Length - 4));
            net.CloseConnect();
        }
    }
}
