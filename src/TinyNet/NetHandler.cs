using System;
using System.Net.Sockets;
using System.Threading;

namespace TinyNet
{
	/// <summary>
	/// One TCP connection. It reads frames of a 2-byte length (host order, counting the id and
	/// body), a 2-byte id and the body.
	/// </summary>
	public class NetHandler
	{
		internal readonly Socket socket;
		private readonly NetManager manager;
		private byte[] buffer = new byte[4096];
		private int count;
		private int closed;

		internal NetHandler(NetManager manager, Socket socket)
		{
			this.manager = manager;
			this.socket = socket;
		}

		internal void Write(byte[] data)
		{
			int sent = socket.Send(data);
			if (manager.settings.events.write != null)
				manager.settings.events.write(this, sent);
		}

		/// <summary>
		/// Reads what has arrived and raises a request for each whole frame; a connection that
		/// ended or sent a bad frame is closed.
		/// </summary>
		internal void Receive()
		{
			try
			{
				if (count == buffer.Length)
					Array.Resize(ref buffer, buffer.Length * 2);
				int read = socket.Receive(buffer, count, buffer.Length - count, SocketFlags.None);
				if (read == 0)
				{
					Close();
					return;
				}
				count += read;
				if (manager.settings.events.read != null)
					manager.settings.events.read(this, read);
				while (count >= 2)
				{
					int len = BitConverter.ToUInt16(buffer, 0);
					if (count < len + 2)
						break;
					byte[] frame = new byte[len + 2];
					Buffer.BlockCopy(buffer, 0, frame, 0, frame.Length);
					count -= frame.Length;
					Buffer.BlockCopy(buffer, frame.Length, buffer, 0, count);
					object request = manager.Read(frame, len);
					if (manager.settings.events.request != null)
						manager.settings.events.request(this, request);
				}
			}
			catch (Exception e)
			{
				UnityEngine.Debug.Log(e.Message);
				Close();
			}
		}

		/// <summary>
		/// Ends the connection; the close event is raised once, here or when the other side ends it.
		/// </summary>
		public void Close()
		{
			if (Interlocked.Exchange(ref closed, 1) == 1)
				return;
			manager.Remove(this);
			socket.Close();
			if (manager.settings.events.close != null)
				manager.settings.events.close(this);
		}
	}
}
