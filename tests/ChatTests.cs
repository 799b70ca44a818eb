/*
 * Drives UserInput's chat calls with Lua callbacks and checks the order of the log those callbacks
 * build. Each test starts a fresh game with MainLua and tags callbacks through On. It then
 * advances frames until the log reaches an expected state and compares the whole comma-joined log.
 * Chat calls succeed only after YaYaYunInit and then a login, and the first and third tests show
 * what happens when that order is not kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// UserInput's YunVa chat, TalkingData and text-width calls, with Lua callbacks.
public class ChatTests
{
    /// <summary>
    /// Test.on reads r.result inside pcall, so a reply whose result field cannot be read is logged
    /// as the bare tag, as with refused, stopped, uploaded and heard below. Test.history counts a
    /// C# list by walking its enumerator rather than taking a length.
    /// </summary>
    const string MainLua = @"
function Main() end
log = {}
Test = {}
-- A callback that logs tag and, where its message has a wrap, the result.
function Test.on(tag)
    return function(r)
        local ok, result = pcall(function() return r.result end)
        log[#log + 1] = ok and (tag .. ' ' .. result) or tag
    end
end
function Test.log() return table.concat(log, ',') end
function Test.heard(n) log[#log + 1] = n.nickname .. ': ' .. n.messageBody end
function Test.history(list)
    local e = list:GetEnumerator()
    local n = 0
    while e:MoveNext() do n = n + 1 end
    log[#log + 1] = 'history ' .. n
end
function Test.props() return {level = 3, map = 'forest'} end
";

    /// <summary>
    /// Returns the Lua callback for tag, which appends to the log that Log reads back.
    /// </summary>
    static LuaFunction On(string tag)
    {
        return (LuaFunction)TestGame.Lua("on", tag);
    }

    static string Log()
    {
        return (string)TestGame.Lua("log");
    }

    static void Login()
    {
        UserInput.YaYaYunLogin("ann", "7", On("login"), On("channel"), "s1");
    }

    [Fact]
    public void LoginBeforeInitIsTriedThreeTimesThenLeft()
    {
        TestGame.Start(MainLua);
        Login();
        TestGame.Frames(8);
        // Eight frames are enough for the retries to run out: three failed logins, each reported
        // with result 1, and none after.
        Assert.Equal("login 1,login 1,login 1", Log());
        UserInput.YaYaYunInit(1);
        Login();
        // After init the same login succeeds with result 0 and also joins the channel, which is
        // reported through the second callback.
        TestGame.Until(() => Log().EndsWith("login 0,channel 0"));
    }

    [Fact]
    public void ChannelTextReachesTheListenerAndTheHistory()
    {
        TestGame.Start(MainLua);
        UserInput.YaYaYunInit(1);
        Login();
        TestGame.Until(() => Log() == "login 0,channel 0");
        // The listener is set after login, so only the messages sent from here on are heard, each
        // logged as nickname: body.
        UserInput.ListenerChannelMessageNotify = GameManager.luaState.GetFunction("Test.heard");
        UserInput.YaYaYaYunSendChannelText("hello", On("sent"), "", "");
        UserInput.YaYaYaYunSendChannelText("again", On("sent"), "", "");
        TestGame.Until(() => Log().EndsWith("ann: again"));
        UserInput.YaYaYunGetChannelHistoryMsg(0, 10, GameManager.luaState.GetFunction("Test.history"));
        // Two texts were sent, so the history call counts 2 entries.
        TestGame.Until(() => Log().EndsWith("history 2"));
        Assert.Equal("login 0,channel 0,sent 0,ann: hello,sent 0,ann: again,history 2", Log());
    }

    [Fact]
    public void RecordingIsUploadedAndRemovedButAFailedUploadKeepsItsFile()
    {
        TestGame.Start(MainLua);
        string kept = Path.Combine(Application.persistentDataPath, Guid.NewGuid().ToString("N") + ".amr");
        File.WriteAllBytes(kept, new byte[] { 1, 2, 3 });
        UserInput.YaYaYunUploadAudio(kept, On("refused"), "1");
        TestGame.Until(() => Log() == "refused");
        // An upload made before init is refused and must leave the local file in place.
        Assert.True(File.Exists(kept));

        UserInput.YaYaYunInit(1);
        Login();
        TestGame.Until(() => Log().EndsWith("channel 0"));
        Assert.Equal(0, UserInput.YaYaYunStartRecord(""));
        List<string> before = new List<string>(Directory.GetFiles(Application.persistentDataPath, "*.amr"));
        UserInput.YaYaYunEndRecord(On("stopped"), On("uploaded"), On("heard"));
        TestGame.Until(() => Log().EndsWith("heard"));
        Assert.EndsWith("stopped,uploaded,heard", Log());
        // Equal listings before and after EndRecord show that stopping and uploading leave no
        // extra .amr file behind.
        Assert.Equal(before, new List<string>(Directory.GetFiles(Application.persistentDataPath, "*.amr")));
        UserInput.YaYaYunUploadAudio(kept, On("uploaded again"), "1");
        TestGame.Until(() => Log().EndsWith("uploaded again"));
        // A successful upload removes the file it sent.
        Assert.False(File.Exists(kept));
    }

    [Fact]
    public void AnalyticsEventGetsTheTablePairsAndTextWidthSumsAdvances()
    {
        TestGame.Start(MainLua);
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            UserInput.onEvent("stage", (LuaTable)TestGame.Lua("props"));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("stage", output.ToString());
        // The table's pairs reach the analytics output as key=value text.
        Assert.Contains("level=3", output.ToString());
        Assert.Contains("map=forest", output.ToString());

        Text text = GameObject.Find("WebViewDemo").GetComponent<Text>();
        int sum = 0;
        foreach (char c in "ab 弓")
        {
            CharacterInfo info;
            text.font.GetCharacterInfo(c, out info, text.fontSize);
            sum += info.advance;
        }
        // The width is expected to equal the sum of each character's advance at the Text's font
        // size, counting the space and the CJK character; empty text measures 0.
        Assert.Equal(sum, UserInput.GetStrWidth("ab 弓", text));
        Assert.Equal(0, UserInput.GetStrWidth("", text));
    }
}
