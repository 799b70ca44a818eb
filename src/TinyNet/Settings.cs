using System;

namespace TinyNet
{
	/// <summary>
	/// What a NetManager reports: each request read off a connection, the bytes read and
	/// written, and the end of a connection.
	/// </summary>
	public class Settings
	{
		public class Events
		{
			public Action<NetHandler, object> request;
			public Action<NetHandler, int> read;
			public Action<NetHandler, int> write;
			public Action<NetHandler> close;
		}

		public Events events = new Events();
	}
}
