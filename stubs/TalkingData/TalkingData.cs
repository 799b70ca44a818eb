// Stand-in for TalkingData's game analytics SDK (TalkingDataGA, TDGAAccount, TDGAVirtualCurrency,
// TDGAItem, TDGAMission). This is a plain in-process stand-in, not the service: each call is printed
// to the console with its values, and nothing is kept or sent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

/// <summary>
/// Each public method passes its call name and alternating argument names and values to one console
/// printer, which writes null as "null", a dictionary as {key=value, ...} in its enumeration order
/// with each key and value formatted the same way, and any other value in the invariant culture, so
/// 2.5 prints as "2.5" whatever the machine's locale.
/// </summary>
internal static class TalkingDataLog
{
    // Prints "[TalkingData] Call(name=value, ...)"; namesAndValues alternate name and value.
    internal static void Print(string call, params object[] namesAndValues)
    {
        StringBuilder line = new StringBuilder("[TalkingData] ").Append(call).Append('(');
        for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
        {
            line.Append(i == 0 ? string.Empty : ", ").Append(namesAndValues[i]).Append('=').Append(Format(namesAndValues[i + 1]));
        }
        Console.WriteLine(line.Append(')').ToString());
    }

    private static string Format(object value)
    {
        if (value == null)
        {
            return "null";
        }
        IDictionary pairs = value as IDictionary;
        if (pairs != null)
        {
            List<string> items = new List<string>();
            IDictionaryEnumerator e = pairs.GetEnumerator();
            while (e.MoveNext())
            {
                items.Add(Format(e.Key) + "=" + Format(e.Value));
            }
            return "{" + string.Join(", ", items) + "}";
        }
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId)
    {
        TalkingDataLog.Print("TalkingDataGA.OnStart", "appId", appId, "channelId", channelId);
    }

    public static void OnEnd()
    {
        TalkingDataLog.Print("TalkingDataGA.OnEnd");
    }

    public static void OnEvent(string eventId, Dictionary<string, object> parameters)
    {
        TalkingDataLog.Print("TalkingDataGA.OnEvent", "eventId", eventId, "parameters", parameters);
    }

    public static void SetVerboseLogDisabled()
    {
        TalkingDataLog.Print("TalkingDataGA.SetVerboseLogDisabled");
    }
}

public static class TDGAAccount
{
    public static void SetAccount(string accountId)
    {
        TalkingDataLog.Print("TDGAAccount.SetAccount", "accountId", accountId);
    }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType,
        double virtualCurrencyAmount, string paymentType)
    {
        TalkingDataLog.Print("TDGAVirtualCurrency.OnChargeRequest", "orderId", orderId, "iapId", iapId,
            "currencyAmount", currencyAmount, "currencyType", currencyType,
            "virtualCurrencyAmount", virtualCurrencyAmount, "paymentType", paymentType);
    }

    public static void OnChargeSuccess(string orderId)
    {
        TalkingDataLog.Print("TDGAVirtualCurrency.OnChargeSuccess", "orderId", orderId);
    }

    public static void OnReward(double virtualCurrencyAmount, string reason)
    {
        TalkingDataLog.Print("TDGAVirtualCurrency.OnReward", "virtualCurrencyAmount", virtualCurrencyAmount, "reason", reason);
    }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        TalkingDataLog.Print("TDGAItem.OnPurchase", "item", item, "itemNumber", itemNumber, "priceInVirtualCurrency", priceInVirtualCurrency);
    }

    public static void OnUse(string item, int itemNumber)
    {
        TalkingDataLog.Print("TDGAItem.OnUse", "item", item, "itemNumber", itemNumber);
    }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId)
    {
        TalkingDataLog.Print("TDGAMission.OnBegin", "missionId", missionId);
    }

    public static void OnCompleted(string missionId)
    {
        TalkingDataLog.Print("TDGAMission.OnCompleted", "missionId", missionId);
    }

    public static void OnFailed(string missionId, string failedReason)
    {
        TalkingDataLog.Print("TDGAMission.OnFailed", "missionId", missionId, "failedReason", failedReason);
    }
}
