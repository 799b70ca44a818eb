/// <summary>
/// Registers every wrap of src/ in a Lua state, so that Lua scripts reach those classes.
/// </summary>
public static class LuaBinder
{
    /// <summary>
    /// GameManager calls this right after making its Lua state and before running Main.lua, so the
    /// registered classes are already in place when the scripts start.
    /// </summary>
    public static void Bind(LuaInterface.LuaState L)
    {
        LuaFramework_SDKManagerWrap.Register(L);
        LuaFramework_ThreadManagerWrap.Register(L);
        SplineControllerWrap.Register(L);
        P2PChatMsgWrap.Register(L);
        ImThirdLoginRespWrap.Register(L);
        System_Collections_Generic_List_HistoryMsgInfo_EnumeratorWrap.Register(L);
        YunvaIM_ImChannelLoginRespWrap.Register(L);
        YunvaIM_ImChannelMessageNotifyWrap.Register(L);
        YunvaIM_ImChannelMotifyRespWrap.Register(L);
        YunvaIM_ImChannelPushMsgNotifyWrap.Register(L);
        YunvaIM_ImChannelSendMsgRespWrap.Register(L);
        YunvaIM_ImChatFriendNotifyWrap.Register(L);
        YunvaIM_ImGetThirdBindInfoRespWrap.Register(L);
        YunvaIM_ImNetStateNotifyWrap.Register(L);
        YunvaIM_ImReconnectionNotifyWrap.Register(L);
        YunvaIM_ImRecordFinishPlayRespWrap.Register(L);
    }
}
