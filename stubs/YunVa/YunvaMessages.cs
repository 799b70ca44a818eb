// Stand-in for the YunVa IM SDK's C# surface (voice and text chat): the answer and notification
// messages that the SDK hands to its callbacks and listeners. This is a plain in-process stand-in,
// not the YunVa service; it carries only the fields the game's scripts and Lua wraps use, plus those
// the stand-in's own answers need.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Base of the SDK's answers and notifications. The one-argument constructor of a message fills
/// its public fields from a table of field name to value (a LuaTable or an IDictionary).
/// </summary>
public class YunvaMsgBase
{
    protected YunvaMsgBase()
    {
    }

    protected YunvaMsgBase(object data)
    {
        YunvaMsgFields.Fill(this, data);
    }
}

/// <summary>
/// Fills a message's fields from a table of field name to value. Keys that name no public field
/// are ignored; fields not named keep their defaults.
/// </summary>
internal static class YunvaMsgFields
{
    public static void Fill(object target, object data)
    {
        if (data == null)
        {
            return;
        }
        if (!(data is LuaTable) && !(data is IDictionary))
        {
            throw new ArgumentException(target.GetType().Name + " is made from a table of field name to value, not from " + data.GetType().Name);
        }
        foreach (DictionaryEntry entry in Entries(data))
        {
            string name = entry.Key as string;
            FieldInfo field = name == null ? null : target.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
            if (field != null && !field.IsInitOnly)
            {
                field.SetValue(target, ConvertTo(entry.Value, field.FieldType));
            }
        }
    }

    // A message's public fields as a table of field name to value, to fill another message with.
    public static IDictionary FieldsOf(object message)
    {
        Hashtable fields = new Hashtable();
        foreach (FieldInfo field in message.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            fields[field.Name] = field.GetValue(message);
        }
        return fields;
    }

    private static IEnumerable<DictionaryEntry> Entries(object data)
    {
        LuaTable table = data as LuaTable;
        if (table != null)
        {
            foreach (object item in table.ToDictTable())
            {
                yield return (DictionaryEntry)item;
            }
            yield break;
        }
        IDictionaryEnumerator e = ((IDictionary)data).GetEnumerator();
        while (e.MoveNext())
        {
            yield return e.Entry;
        }
    }

    // The values of a list: an array-like table in key order, or any other sequence as it comes.
    private static IEnumerable Items(object value)
    {
        if (value is LuaTable || value is IDictionary)
        {
            SortedDictionary<double, object> ordered = new SortedDictionary<double, object>();
            foreach (DictionaryEntry entry in Entries(value))
            {
                if (!(entry.Key is string))
                {
                    ordered[Convert.ToDouble(entry.Key, CultureInfo.InvariantCulture)] = entry.Value;
                }
            }
            return ordered.Values;
        }
        if (value is IEnumerable && !(value is string))
        {
            return (IEnumerable)value;
        }
        throw new InvalidCastException("a list is made from a table or a sequence, not from " + value.GetType().Name);
    }

    private static object ConvertTo(object value, Type type)
    {
        if (value == null)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
        if (type.IsInstanceOfType(value))
        {
            return value;
        }
        if (type.IsEnum)
        {
            string name = value as string;
            if (name != null)
            {
                return Enum.Parse(type, name, true);
            }
            return Enum.ToObject(type, Convert.ChangeType(value, Enum.GetUnderlyingType(type), CultureInfo.InvariantCulture));
        }
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            Type itemType = type.GetGenericArguments()[0];
            IList list = (IList)Activator.CreateInstance(type);
            foreach (object item in Items(value))
            {
                list.Add(ConvertTo(item, itemType));
            }
            return list;
        }
        // A message inside a message (ImChatFriendNotify.chatMsg) may be given as a table too.
        if ((value is LuaTable || value is IDictionary) && type.Assembly == typeof(YunvaMsgBase).Assembly
            && type.GetConstructor(Type.EmptyTypes) != null)
        {
            object nested = Activator.CreateInstance(type);
            Fill(nested, value);
            return nested;
        }
        return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}

/// <summary>Answer to YunVaOnLogin.</summary>
public class ImThirdLoginResp : YunvaMsgBase
{
    public int result;
    public string msg;
    public int userId;
    public string nickName;
    public string iconUrl;
    public string thirdUserId;
    public string thirdUseName;
    public string level;
    public string vip;
    public string ext;
    public int sex;

    public ImThirdLoginResp()
    {
    }

    public ImThirdLoginResp(object data) : base(data)
    {
    }
}

/// <summary>A private (P2P) message, as kept by the service and handed back by cloudMsgRequest.</summary>
public class P2PChatMsg
{
    public int userID;
    public string name;
    public string signature;
    public string headUrl;
    public int sendTime;
    public int type;
    public string data;
    public string imageUrl;
    public int audioTime;
    public string attach;
    public string ext1;
    public int index;
    public int cloudMsgID;
    public string cloudResource;
    public Texture2D texture;
}

/// <summary>A channel message kept in a channel's history.</summary>
public class HistoryMsgInfo
{
    public int index;
    public uint userId;
    public string nickname;
    public string messageBody;
    public uint messageType;
    public uint voiceDuration;
    public string attach;
    public string ext1;
    public string ext2;
    public string wildcard;
}

namespace YunvaIM
{
    public enum YvNet
    {
        YvNetDisconnect = 0,
        YvNetConnect = 1
    }

    public class ImChannelLoginResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public List<string> wildCard;
        public string announcement;

        public ImChannelLoginResp()
        {
        }

        public ImChannelLoginResp(object data) : base(data)
        {
        }
    }

    public class ImChannelMessageNotify : YunvaMsgBase
    {
        public uint userId;
        public string messageBody;
        public string nickname;
        public string ext1;
        public string ext2;
        public int channel;
        public string wildcard;
        public uint messageType;
        public uint voiceDuration;
        public string attach;
        public uint shield;

        public ImChannelMessageNotify()
        {
        }

        public ImChannelMessageNotify(object data) : base(data)
        {
        }
    }

    /// <summary>Answer to LoginChannel and LogoutChannel: the channels joined afterwards.</summary>
    public class ImChannelMotifyResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public List<string> wildcard;

        public ImChannelMotifyResp()
        {
        }

        public ImChannelMotifyResp(object data) : base(data)
        {
        }
    }

    public class ImChannelPushMsgNotify : YunvaMsgBase
    {
        public string type;
        public string data;

        public ImChannelPushMsgNotify()
        {
        }

        public ImChannelPushMsgNotify(object data) : base(data)
        {
        }
    }

    public class ImChannelSendMsgResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public int type;
        public string wildCard;
        public string textMsg;
        public string url;
        public int voiceDurationTime;
        public string expand;
        public int shield;
        public int channel;
        public string flag;

        public ImChannelSendMsgResp()
        {
        }

        public ImChannelSendMsgResp(object data) : base(data)
        {
        }
    }

    public class ImChatFriendNotify : YunvaMsgBase
    {
        public P2PChatMsg chatMsg;

        public ImChatFriendNotify()
        {
        }

        public ImChatFriendNotify(object data) : base(data)
        {
        }
    }

    public class ImGetThirdBindInfoResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public int yunvaId;
        public string nickName;
        public string iconUrl;
        public string level;
        public string vip;
        public string ext;
        public int sex;
        public string uid;

        public ImGetThirdBindInfoResp()
        {
        }

        public ImGetThirdBindInfoResp(object data) : base(data)
        {
        }
    }

    public class ImNetStateNotify : YunvaMsgBase
    {
        public YvNet netState;

        public ImNetStateNotify()
        {
        }

        public ImNetStateNotify(object data) : base(data)
        {
        }
    }

    public class ImReconnectionNotify : YunvaMsgBase
    {
        public int userid;

        public ImReconnectionNotify()
        {
        }

        public ImReconnectionNotify(object data) : base(data)
        {
        }
    }

    public class ImRecordFinishPlayResp : YunvaMsgBase
    {
        public uint result;
        public string describe;
        public string ext;

        public ImRecordFinishPlayResp()
        {
        }

        public ImRecordFinishPlayResp(object data) : base(data)
        {
        }
    }

    /// <summary>Answer to RecordStopRequest: the recorded file and its length in milliseconds.</summary>
    public class ImRecordStopResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public string strfilepath;
        public int time;
    }

    /// <summary>Answer to an upload: the URL the file can be downloaded from.</summary>
    public class ImUploadFileResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public string fileurl;
    }

    /// <summary>Answer to speech recognition: the recognised text.</summary>
    public class ImSpeechStopResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public string text;
    }

    /// <summary>Answer to DownLoadFileRequest: the local file written.</summary>
    public class ImDownLoadFileResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public string filename;
    }

    /// <summary>Answer to a private (P2P) send.</summary>
    public class ImChatFriendResp : YunvaMsgBase
    {
        public int result;
        public string msg;
    }

    public class ImChannelHistoryMsgResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public List<HistoryMsgInfo> channelHisList;
    }

    /// <summary>Answer to cloudMsgRequest: the kept private messages of a conversation.</summary>
    public class ImCloudMsgLimitResp : YunvaMsgBase
    {
        public int result;
        public string msg;
        public List<P2PChatMsg> messageList;
    }

    /// <summary>Push of private messages; the stand-in never raises it by itself.</summary>
    public class ImCloudmsgLimitNotify : YunvaMsgBase
    {
    }

    public class ImRecordVolumeNotify : YunvaMsgBase
    {
        public int v_volume;
        public string v_ext;
    }
}
