namespace TinyNet
{
	/// <summary>
	/// The cipher's two key streams: sendKey for what leaves, recvKey for what arrives.
	/// </summary>
	public class Encrypt
	{
		public int[] sendKey;
		public int[] recvKey;
	}
}
