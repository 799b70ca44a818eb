using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace TinyNet
{
	/// <summary>
	/// Opens connections and reads them all on TinyNet's one network thread.
	/// </summary>
	public abstract class NetManager
	{
		private static readonly List<NetHandler> handlers = new List<NetHandler>();
		private static Thread loop;
		internal readonly Settings settings;

		protected NetManager(Settings settings)
		{
			this.settings = settings;
		}

		/// <summary>
		/// Starts the network thread; while it runs, this does nothing.
		/// </summary>
		public static void Initialize()
		{
			lock (handlers)
			{
				if (loop != null)
					return;
				loop = new Thread(Run);
				loop.IsBackground = true;
				loop.Start();
			}
		}

		private static void Run()
		{
			List<Socket> readable = new List<Socket>();
			while (true)
			{
				NetHandler[] open;
				lock (handlers)
				{
					while (handlers.Count == 0)
						Monitor.Wait(handlers);
					open = handlers.ToArray();
				}
				readable.Clear();
				foreach (NetHandler h in open)
					readable.Add(h.socket);
				try
				{
					Socket.Select(readable, null, null, 100000);
				}
				catch (ObjectDisposedException)
				{
					continue;
				}
				foreach (NetHandler h in open)
					if (readable.Contains(h.socket))
						h.Receive();
			}
		}

		/// <summary>
		/// Opens TCP to "host:port" and calls back (handler, null) once connected, or (null, the
		/// exception) when that fails or takes longer than timeout milliseconds.
		/// </summary>
		public void Connect(string address, int timeout, Action<NetHandler, Exception> callback)
		{
			Task.Run(async () =>
			{
				Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
				NetHandler handler = null;
				Exception error = null;
				try
				{
					int colon = address.LastIndexOf(':');
					using (CancellationTokenSource cancel = new CancellationTokenSource(timeout))
						await socket.ConnectAsync(address.Substring(0, colon), int.Parse(address.Substring(colon + 1)), cancel.Token);
					handler = new NetHandler(this, socket);
					lock (handlers)
					{
						handlers.Add(handler);
						Monitor.Pulse(handlers);
					}
				}
				catch (Exception e)
				{
					socket.Dispose();
					error = e is OperationCanceledException ? new TimeoutException("connect to " + address + " timed out") : e;
				}
				callback(handler, error);
			});
		}

		internal void Remove(NetHandler handler)
		{
			lock (handlers)
				handlers.Remove(handler);
		}

		/// <summary>
		/// The request that a frame of len bytes (after the length field) makes.
		/// </summary>
		internal abstract object Read(byte[] frame, int len);
	}

	/// <summary>
	/// A NetManager whose requests are T.
	/// </summary>
	public class NetManager<T> : NetManager where T : PbRequest, new()
	{
		public NetManager(Settings settings) : base(settings)
		{
		}

		internal override object Read(byte[] frame, int len)
		{
			T request = new T();
			request.Value.parseValue(frame, len);
			return request;
		}
	}
}
