// Stand-in for the YunVa IM SDK's C# surface (voice and text chat): the YunVaImSDK object the game
// calls. This is a plain in-process stand-in, not the YunVa service: there is no network, no
// microphone and no speech recogniser. Requests are checked and carried out at once, in memory and
// on local files; their answers are queued and handed to the callbacks in Update, on the frame after
// the request, as the real SDK delivers on the engine's main thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace YunvaIM
{
    public class YunVaImSDK : MonoSingleton<YunVaImSDK>
    {
        // Result codes of the answers: 0 is success.
        private const int Ok = 0;
        private const int NotReady = 1;
        private const int NotInChannel = 2;
        private const int NoFile = 3;
        private const int UnknownUrl = 4;
        private const int BadRequest = 5;

        // Message types (messageType of channel messages, type of P2PChatMsg).
        private const int VoiceMessage = 1;
        private const int TextMessage = 2;

        // What a "recording" holds: the AMR file header and nothing else.
        private static readonly byte[] RecordingBytes = { 0x23, 0x21, 0x41, 0x4D, 0x52, 0x0A };

        private readonly List<Action> pending = new List<Action>();
        private readonly List<string> joined = new List<string>();
        private readonly Dictionary<string, int> accounts = new Dictionary<string, int>();
        private readonly Dictionary<int, string> nicknames = new Dictionary<int, string>();
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        private readonly List<HistoryMsgInfo> channelMessages = new List<HistoryMsgInfo>();
        private readonly List<KeyValuePair<int, P2PChatMsg>> privateMessages = new List<KeyValuePair<int, P2PChatMsg>>();
        private bool initialised;
        private int userId;
        private string nickname;
        private string recordPath;
        private DateTime recordStart;

        // Delivers the answers and notifications queued before this frame; those queued by a
        // callback wait for the next one. A callback's exception is logged and the rest go on.
        private void Update()
        {
            if (pending.Count == 0)
            {
                return;
            }
            Action[] due = pending.ToArray();
            pending.Clear();
            foreach (Action deliver in due)
            {
                try
                {
                    deliver();
                }
                catch (Exception e)
                {
                    Debug.Log(e);
                }
            }
        }

        private void Raise(ProtocolEnum protocol, object notification)
        {
            pending.Add(() => EventListenerManager.Invoke(protocol, notification));
        }

        // Why the service refuses a request: its result code and message.
        private sealed class Refused : Exception
        {
            public readonly int code;

            public Refused(int code, string message) : base(message)
            {
                this.code = code;
            }
        }

        private static void Require(bool condition, int code, string message)
        {
            if (!condition)
            {
                throw new Refused(code, message);
            }
        }

        /// <summary>
        /// Serves one request: queues its answer for the next frame (none when callback is null),
        /// makes the one check (initialised, and logged in unless needsLogin is false), carries the
        /// request out, and sets the answer's result and message: 0 and "ok", or the refusal.
        /// Returns the result.
        /// </summary>
        private int Serve<T>(Action<T> callback, T answer, Action<T> work, bool needsLogin = true)
        {
            if (callback != null)
            {
                pending.Add(() => callback(answer));
            }
            Hashtable outcome = new Hashtable();
            outcome["result"] = Ok;
            outcome["msg"] = "ok";
            try
            {
                Require(initialised, NotReady, "not initialised: YunVa_Init has not been called");
                Require(!needsLogin || userId != 0, NotReady, "not logged in: YunVaOnLogin has not succeeded");
                work(answer);
            }
            catch (Refused refused)
            {
                outcome["result"] = refused.code;
                outcome["msg"] = refused.Message;
            }
            outcome["describe"] = outcome["msg"];
            YunvaMsgFields.Fill(answer, outcome);
            return (int)outcome["result"];
        }

        /// <summary>Starts the SDK; always succeeds (0).</summary>
        public int YunVa_Init(uint context, uint appId, string path, bool isTest, bool oversea = false)
        {
            initialised = true;
            return Ok;
        }

        /// <summary>
        /// Logs in the user of tt, a JSON object with "uid" and "nickname", and joins the channels of
        /// wildCard. A failed login (before YunVa_Init, or without a uid) has no channel answer.
        /// </summary>
        public void YunVaOnLogin(string tt, string gameServerID, string[] wildCard, int readStatus,
            Action<ImThirdLoginResp> callback, Action<ImChannelLoginResp> channelCallback = null)
        {
            int result = Serve(callback, new ImThirdLoginResp(), login =>
            {
                string uid;
                string nick;
                Require(ReadLoginToken(tt, out uid, out nick), BadRequest, "login token has no uid: " + tt);
                userId = AccountOf(uid);
                nickname = nick;
                nicknames[userId] = nick;
                login.userId = userId;
                login.nickName = nick;
                login.thirdUserId = uid;
                login.thirdUseName = nick;
            }, false);
            if (result != Ok)
            {
                return;
            }
            joined.Clear();
            Serve(channelCallback, new ImChannelLoginResp(), channels =>
            {
                joined.AddRange((wildCard ?? new string[0]).Where(c => !string.IsNullOrEmpty(c)).Distinct());
                channels.wildCard = new List<string>(joined);
                channels.announcement = string.Empty;
            });
        }

        private static bool ReadLoginToken(string tt, out string uid, out string nick)
        {
            uid = null;
            nick = string.Empty;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(tt ?? string.Empty))
                {
                    JsonElement value;
                    if (doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty("nickname", out value))
                    {
                        nick = value.ToString();
                    }
                    if (doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty("uid", out value))
                    {
                        uid = value.ToString();
                    }
                }
            }
            catch (JsonException)
            {
                return false;
            }
            return !string.IsNullOrEmpty(uid);
        }

        // The YunVa id of a third-party uid, made on first use.
        private int AccountOf(string uid)
        {
            int id;
            if (!accounts.TryGetValue(uid, out id))
            {
                id = 100001 + accounts.Count;
                accounts[uid] = id;
            }
            return id;
        }

        /// <summary>Logs out and leaves every channel; no answer.</summary>
        public void YunVaLogOut()
        {
            userId = 0;
            nickname = null;
            joined.Clear();
            recordPath = null;
        }

        /// <summary>Answers the YunVa id bound to a third-party uid.</summary>
        public void YunVaGetThirdBindInfo(int appId, string uid, Action<ImGetThirdBindInfoResp> callback)
        {
            Serve(callback, new ImGetThirdBindInfoResp(), info =>
            {
                string nick;
                info.uid = uid;
                Require(!string.IsNullOrEmpty(uid), BadRequest, "no uid");
                info.yunvaId = AccountOf(uid);
                info.nickName = nicknames.TryGetValue(info.yunvaId, out nick) ? nick : string.Empty;
            });
        }

        public void LoginChannel(int channel, string wildcard, Action<ImChannelMotifyResp> callback)
        {
            Serve(callback, new ImChannelMotifyResp(), answer =>
            {
                Require(!string.IsNullOrEmpty(wildcard), BadRequest, "no channel named");
                if (!joined.Contains(wildcard))
                {
                    joined.Add(wildcard);
                }
                answer.wildcard = new List<string>(joined);
            });
        }

        public void LogoutChannel(int channel, string wildcard, Action<ImChannelMotifyResp> callback)
        {
            Serve(callback, new ImChannelMotifyResp(), answer =>
            {
                Require(joined.Remove(wildcard ?? string.Empty), NotInChannel, "channel not joined: " + wildcard);
                answer.wildcard = new List<string>(joined);
            });
        }

        public int SendChannelTextMessage(string text, string wildCard, Action<ImChannelSendMsgResp> callback,
            string expand = "", string flag = "")
        {
            return SendToChannel(TextMessage, text, null, 0, wildCard, callback, expand, flag);
        }

        /// <summary>voiceFilePath is a local file (uploaded now) or a URL an upload gave out.</summary>
        public int SendChannelVoiceMessage(string voiceFilePath, int voiceDurationTime, string wildCard, string text,
            Action<ImChannelSendMsgResp> callback, string expand = "", string flag = "")
        {
            return SendToChannel(VoiceMessage, text, voiceFilePath, voiceDurationTime, wildCard, callback, expand, flag);
        }

        // Keeps the message in the channel's history and raises it to the channel's listeners.
        private int SendToChannel(int type, string text, string voice, int duration, string wildCard,
            Action<ImChannelSendMsgResp> callback, string expand, string flag)
        {
            ImChannelSendMsgResp answer = new ImChannelSendMsgResp();
            answer.type = type;
            answer.wildCard = wildCard;
            answer.textMsg = text;
            answer.voiceDurationTime = duration;
            answer.expand = expand;
            answer.flag = flag;
            return Serve(callback, answer, sent =>
            {
                Require(wildCard != null && joined.Contains(wildCard), NotInChannel, "channel not joined: " + wildCard);
                sent.url = type == VoiceMessage ? StoreVoice(voice) : null;
                HistoryMsgInfo kept = new HistoryMsgInfo();
                kept.index = channelMessages.Count(m => m.wildcard == wildCard);
                kept.userId = (uint)userId;
                kept.nickname = nickname;
                kept.messageBody = type == VoiceMessage ? sent.url : text;
                kept.messageType = (uint)type;
                kept.voiceDuration = (uint)Math.Max(duration, 0);
                kept.attach = type == VoiceMessage ? text : string.Empty;
                kept.ext1 = expand;
                kept.ext2 = flag;
                kept.wildcard = wildCard;
                channelMessages.Add(kept);
                Raise(ProtocolEnum.IM_CHANNEL_MESSAGE_NOTIFY, new ImChannelMessageNotify(YunvaMsgFields.FieldsOf(kept)));
            });
        }

        /// <summary>Answers count kept messages of the channel, from the index-th (0 is the first sent).</summary>
        public void getChannelHistoryMsg(int index, int count, string wildcard, Action<ImChannelHistoryMsgResp> callback)
        {
            ImChannelHistoryMsgResp answer = new ImChannelHistoryMsgResp();
            answer.channelHisList = new List<HistoryMsgInfo>();
            Serve(callback, answer, history => history.channelHisList.AddRange(channelMessages
                .Where(m => m.wildcard == wildcard).Skip(Math.Max(index, 0)).Take(Math.Max(count, 0))));
        }

        public int SendP2PTextMessage(string userId, string text, Action<ImChatFriendResp> callback, string flag = "", string ext = "")
        {
            return SendPrivate(userId, 0, TextMessage, text, null, 0, callback, ext);
        }

        public int SendP2PTextMessage(int yunvaId, string text, Action<ImChatFriendResp> callback, string flag = "", string ext = "")
        {
            return SendPrivate(null, yunvaId, TextMessage, text, null, 0, callback, ext);
        }

        public int SendP2PVoiceMessage(string userId, string voiceFilePath, int voiceDurationTime, string text,
            Action<ImChatFriendResp> callback, string flag = "", string ext = "")
        {
            return SendPrivate(userId, 0, VoiceMessage, text, voiceFilePath, voiceDurationTime, callback, ext);
        }

        public int SendP2PVoiceMessage(int yunvaId, string voiceFilePath, int voiceDurationTime, string text,
            Action<ImChatFriendResp> callback, string flag = "", string ext = "")
        {
            return SendPrivate(null, yunvaId, VoiceMessage, text, voiceFilePath, voiceDurationTime, callback, ext);
        }

        // Keeps a private message to the user of uid (a third-party uid) or else of yunvaId.
        private int SendPrivate(string uid, int yunvaId, int type, string text, string voice, int duration,
            Action<ImChatFriendResp> callback, string ext)
        {
            return Serve(callback, new ImChatFriendResp(), answer =>
            {
                int target = string.IsNullOrEmpty(uid) ? yunvaId : AccountOf(uid);
                Require(target > 0, BadRequest, "no such user");
                P2PChatMsg kept = new P2PChatMsg();
                kept.userID = userId;
                kept.name = nickname;
                kept.sendTime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                kept.type = type;
                kept.data = type == VoiceMessage ? StoreVoice(voice) : text;
                kept.audioTime = duration;
                kept.attach = type == VoiceMessage ? text : string.Empty;
                kept.ext1 = ext;
                kept.index = privateMessages.Count(m => Between(m, userId, target));
                kept.cloudMsgID = privateMessages.Count + 1;
                kept.cloudResource = "P2P";
                privateMessages.Add(new KeyValuePair<int, P2PChatMsg>(target, kept));
            });
        }

        // Whether a kept private message (keyed by its receiver) is between the two users.
        private static bool Between(KeyValuePair<int, P2PChatMsg> kept, int one, int other)
        {
            return (kept.Value.userID == one && kept.Key == other) || (kept.Value.userID == other && kept.Key == one);
        }

        /// <summary>Answers count kept private messages between the user and targetId, from the index-th.</summary>
        public void cloudMsgRequest(string source, int targetId, int index, int count, Action<ImCloudMsgLimitResp> callback)
        {
            ImCloudMsgLimitResp answer = new ImCloudMsgLimitResp();
            answer.messageList = new List<P2PChatMsg>();
            Serve(callback, answer, cloud => cloud.messageList.AddRange(privateMessages.Where(m => Between(m, userId, targetId))
                .Select(m => m.Value).Skip(Math.Max(index, 0)).Take(Math.Max(count, 0))));
        }

        /// <summary>
        /// Starts recording to filePath: 0, or the refusal's result. Raises one volume notification
        /// (silence: there is no microphone). speech is accepted and not used.
        /// </summary>
        public int RecordStartRequest(string filePath, int speech = 0, string ext = "")
        {
            ImRecordVolumeNotify volume = new ImRecordVolumeNotify();
            volume.v_ext = ext;
            return Serve(null, volume, started =>
            {
                Require(!string.IsNullOrEmpty(filePath), BadRequest, "no file path");
                recordPath = filePath;
                recordStart = DateTime.UtcNow;
                Raise(ProtocolEnum.IM_RECORD_VOLUME_NOTIFY, started);
            });
        }

        /// <summary>
        /// Ends the recording: writes it to the path given at the start and answers with that path,
        /// then uploads it (as UploadFileRequest) and recognises it (as SpeechStartRequest) when
        /// those callbacks are given.
        /// </summary>
        public void RecordStopRequest(Action<ImRecordStopResp> callback, Action<ImUploadFileResp> uploadCallback = null,
            Action<ImSpeechStopResp> speechCallback = null)
        {
            string path = recordPath;
            recordPath = null;
            int result = Serve(callback, new ImRecordStopResp(), stop =>
            {
                Require(path != null, BadRequest, "no recording in progress");
                WriteFile(path, RecordingBytes);
                stop.strfilepath = path;
                stop.time = (int)(DateTime.UtcNow - recordStart).TotalMilliseconds;
            });
            if (result == Ok && uploadCallback != null)
            {
                UploadFileRequest(path, string.Empty, uploadCallback);
            }
            if (result == Ok && speechCallback != null)
            {
                SpeechStartRequest(path, string.Empty, speechCallback);
            }
        }

        /// <summary>Keeps the file's bytes and answers the URL they can be downloaded from.</summary>
        public void UploadFileRequest(string filePath, string fileId, Action<ImUploadFileResp> callback)
        {
            Serve(callback, new ImUploadFileResp(), answer => answer.fileurl = StoreFile(filePath));
        }

        /// <summary>Copies the file an upload gave url to filePath.</summary>
        public void DownLoadFileRequest(string url, string filePath, string fileId, Action<ImDownLoadFileResp> callback)
        {
            Serve(callback, new ImDownLoadFileResp(), answer =>
            {
                answer.filename = filePath;
                Require(url != null && files.ContainsKey(url), UnknownUrl, "unknown url: " + url);
                WriteFile(filePath, files[url]);
            });
        }

        // A new URL for the bytes of a local file.
        private string StoreFile(string filePath)
        {
            Require(File.Exists(filePath), NoFile, "file not found: " + filePath);
            string url = "yunva://file/" + (files.Count + 1);
            files[url] = File.ReadAllBytes(filePath);
            return url;
        }

        // The URL of a voice: pathOrUrl itself when an upload gave it out, else that of the local file.
        private string StoreVoice(string pathOrUrl)
        {
            return pathOrUrl != null && files.ContainsKey(pathOrUrl) ? pathOrUrl : StoreFile(pathOrUrl);
        }

        // Writes a file, making its folder.
        private static void WriteFile(string path, byte[] bytes)
        {
            Require(!string.IsNullOrEmpty(path), BadRequest, "no file path");
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                File.WriteAllBytes(path, bytes);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                throw new Refused(BadRequest, "cannot write " + path + ": " + e.Message);
            }
        }

        /// <summary>
        /// Plays a local file, or else the file an upload gave url (copied to filePath first when a
        /// path is given). Playing takes no time: the finish answer comes on the next frame.
        /// </summary>
        public void RecordStartPlayRequest(string filePath, string url, string ext, Action<ImRecordFinishPlayResp> callback)
        {
            Serve(callback, new ImRecordFinishPlayResp(), answer =>
            {
                answer.ext = ext;
                if (!File.Exists(filePath))
                {
                    Require(url != null && files.ContainsKey(url), NoFile, "nothing to play: no file " + filePath + " and no upload " + url);
                    if (!string.IsNullOrEmpty(filePath))
                    {
                        WriteFile(filePath, files[url]);
                    }
                }
            });
        }

        /// <summary>Stops playing; playing takes no time, so there is nothing to stop.</summary>
        public void RecordStopPlayRequest()
        {
        }

        /// <summary>Sets the recognition languages; there is no recogniser, so nothing changes.</summary>
        public void SpeechSetLanguage(Yvimspeech_language langue, yvimspeech_outlanguage outlangue)
        {
        }

        /// <summary>Recognises the speech of a local file or of an uploaded url: as empty text.</summary>
        public void SpeechStartRequest(string filePath, string ext, Action<ImSpeechStopResp> callback, int type = 0, string url = "")
        {
            Serve(callback, new ImSpeechStopResp(), answer =>
            {
                Require(File.Exists(filePath) || (url != null && files.ContainsKey(url)), NoFile, "no voice to recognise: " + filePath + " " + url);
                answer.text = string.Empty;
            });
        }
    }
}
