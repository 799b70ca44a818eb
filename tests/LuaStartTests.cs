/*
 * Checks that starting the game runs Main and binds the C# types Lua uses. It covers construction
 * and field access on message types, argument checking, userdata equality, SDKManager calls,
 * ThreadManager events and SplineController settings. Values come back to C# from Util.CallMethod
 * as object arrays, with Lua numbers as doubles. The SDK tests reset AndroidDevice before and
 * after, since its recorded calls and certificate would otherwise carry into later tests.
 */
using System;
using System.IO;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The start (GameManager) and the Lua bridge: the wraps as GameManager binds them, used from Lua.
public class LuaStartTests
{
    const string MainLua = @"
Test = {}
function Main() started = true end

function Test.bridge(sdk, same)
    local m = P2PChatMsg.New()
    m.name = 'ann'
    m.userID = 7
    local r = ImChannelLoginResp.New({result = 3, msg = 'full'})
    local okNew, errNew = pcall(function() return P2PChatMsg.New(1) end)
    local okSet, errSet = pcall(function() m.userID = 'seven' end)
    return started, m.name, m.userID, r.result, r.msg, sdk:GetMainVer(), okNew, errNew, okSet, errSet, sdk == same
end

function Test.addEvent(tm, ev)
    tm:AddEvent(ev, function(data) got = data end)
end
function Test.got() return got end

function Test.spline(sc, mode, wrap)
    sc.Duration = 2.5
    sc.OrientationMode = mode
    sc.WrapMode = wrap
    sc.AutoStart = false
    sc.HideOnExecute = false
    return sc.Duration, sc.OrientationMode == mode
end

function Test.sdk(sdk)
    sdk:downloadresult('pack-2.zip')
    sdk:SDKPay('10', 'gold', 6, 'Gold', 's1', 'c1', 'o1', 'cb', 60)
    sdk:doVibrator(100, 50, 100, 50, 2)
    return sdk:IsCorrect()
end
";

    [Fact]
    public void StartBindsTheWrapsAndLuaUsesThem()
    {
        // This is set before start, and the bridge test expects GetMainVer to give 2015 from this
        // version.
        Application.version = "2.15.3";
        TestGame.Start(MainLua);
        SDKManager sdk = TestGame.Get<SDKManager>();
        object[] r = Util.CallMethod("Test", "bridge", sdk, sdk);
        // r[0] shows that Main ran during Start.
        Assert.Equal(true, r[0]);
        Assert.Equal("ann", r[1]);
        // Lua numbers come back as double, so the userID 7 reads as 7.0.
        Assert.Equal(7.0, r[2]);
        Assert.Equal(3.0, r[3]);
        Assert.Equal("full", r[4]);
        Assert.Equal(2015.0, r[5]);
        Assert.Equal(false, r[6]);
        // Calling New with an argument it does not accept fails with the wrap's ctor message
        // instead of building an object.
        Assert.Contains("invalid arguments to ctor method: P2PChatMsg.New", (string)r[7]);
        Assert.Equal(false, r[8]);
        Assert.Contains("number expected", (string)r[9]);
        // Two userdata of one manager are equal through the wrap's __eq.
        Assert.Equal(true, r[10]);
        // CallMethod gives null for a missing function or module instead of throwing.
        Assert.Null(Util.CallMethod("Test", "missing"));
        Assert.Null(Util.CallMethod("NoModule", "bridge"));
    }

    [Fact]
    public void ThreadEventReachesItsLuaCallbackWithTheKey()
    {
        TestGame.Start(MainLua);
        ThreadEvent ev = new ThreadEvent { Key = "download" };
        ev.evParams.Add("pack.zip");
        TestGame.Lua("addEvent", TestGame.Get<ThreadManager>(), ev);
        TestGame.Until(() => TestGame.Lua("got") != null);
        NotiData data = (NotiData)TestGame.Lua("got");
        Assert.Equal("download", data.evName);
        // The callback's NotiData carries the event's Key as its name and the same params list,
        // not a copy.
        Assert.Same(ev.evParams, data.evParam);
    }

    [Fact]
    public void SplineSettingsSetFromLuaAreReadInCSharp()
    {
        TestGame.Start(MainLua);
        SplineController sc = ExampleScene.Game.AddComponent<SplineController>();
        object[] r = Util.CallMethod("Test", "spline", sc, eOrientationMode.TANGENT, eWrapMode.LOOP);
        // Duration is a float, and 2.5 is exact, so it reads back as 2.5 in both Lua and C#.
        Assert.Equal(2.5, r[0]);
        Assert.Equal(2.5f, sc.Duration);
        Assert.Equal(eOrientationMode.TANGENT, sc.OrientationMode);
        Assert.Equal(eWrapMode.LOOP, sc.WrapMode);
        Assert.False(sc.AutoStart);
        Assert.False(sc.HideOnExecute);
        // AutoClose was not set from Lua and keeps its value of true.
        Assert.True(sc.AutoClose);
    }

    [Fact]
    public void SdkManagerFromLuaReachesTheDevice()
    {
        AndroidDevice.Reset();
        // This is the certificate whose hash IsCorrect returns below.
        AndroidDevice.certificate = new byte[] { 1, 2 };
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        string calls;
        try
        {
            TestGame.Start(MainLua);
            // Arrays.hashCode of {1, 2}: 31 * (31 * 1 + 1) + 2.
            Assert.Equal("994", TestGame.Lua("sdk", TestGame.Get<SDKManager>()));
            // The frames let the calls made through SDKManager reach the recorded device calls
            // before those calls are read.
            TestGame.Frames(5);
            calls = string.Join("\n", AndroidDevice.calls);
        }
        finally
        {
            Console.SetOut(console);
            // The reset is in finally so that the recorded calls and certificate never leak into
            // other tests.
            AndroidDevice.Reset();
        }
        Assert.Equal("pack-2.zip", GameManager.DownName);
        Assert.True(GameManager.DownSuccess);
        // After the Lua calls, the WebViewDemo Text reads close.
        Assert.Equal("close", GameObject.Find("WebViewDemo").GetComponent<Text>().text);
        Assert.Contains("sdkpay(\"10\", \"gold\"", calls);
        Assert.Contains("dovibrator(100, 50, 100, 50, 2)", calls);
        // Billing answers unpaid: no order or payment comes back to the game.
        Assert.DoesNotContain("onCharge", output.ToString());

        // An order id, when the platform reports one, goes to analytics with SDKPay's values.
        output = new StringWriter();
        Console.SetOut(output);
        TestGame.Get<SDKManager>().payorderid("o-1");
        Console.SetOut(console);
        // gold, 6 and 60 are the values passed to SDKPay from Lua, and the currency type is
        // reported as CNY.
        Assert.Contains("OnChargeRequest(orderId=o-1, iapId=gold, currencyAmount=6, currencyType=CNY, virtualCurrencyAmount=60", output.ToString());
    }

    [Fact]
    public void VibrationStartReachesTheActivity()
    {
        AndroidDevice.Reset();
        TestGame.Start(MainLua);
        ExampleScene.Game.AddComponent<UserVibration>();
        TestGame.Frames(1);
        Assert.Contains("MAX(1, 2)", string.Join("\n", AndroidDevice.calls));
    }
}
