namespace TinyNet
{
	/// <summary>
	/// One framed message, going out (Send) or come in (SendToLua).
	/// </summary>
	public class PbRequest
	{
		public ProtoBufMsg Value = new ProtoBufMsg();

		public void Send(NetHandler handler)
		{
			handler.Write(Value.SerialValue());
		}

		public void SendToLua()
		{
			Value.SendLua();
		}
	}
}
