using System;
using System.IO;
using System.IO.Pipes;

namespace ProDataIPC
{
	/// <summary>
	/// The server's start: serves ProDataServerModel on a named pipe until a client sends Exit.
	/// Each request and reply crosses as a 4-byte little-endian length, then the body.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			// The first argument, if given, names the pipe, so client and server must agree on it.
			string pipeName = args.Length > 0 ? args[0] : "ProDataIPC";
			bool serving = true;
			ProDataServerModel model = new ProDataServerModel();
			model.OnExit = () => serving = false;
			using (NamedPipeServerStream pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut))
			{
				while (serving)
				{
					// Only one client is served at a time. The next one connects only after
					// Disconnect.
					pipe.WaitForConnection();
					try
					{
						byte[] request;
						// serving is tested before each read, so nothing after Exit is read.
						while (serving && (request = ReadFrame(pipe)) != null)
							WriteFrame(pipe, model.InvokeCommand(request) ?? new byte[0]);
					}
					catch (IOException)
					{
						// the client went away mid-frame: serve the next one
					}
					pipe.Disconnect();
				}
			}
		}

		/// <summary>
		/// Reads one frame's body, or null when the client has disconnected.
		/// </summary>
		public static byte[] ReadFrame(Stream stream)
		{
			byte[] length = new byte[4];
			// With throwOnEndOfStream false, a client that closes between frames gives fewer than
			// four bytes and a null result. A close inside a body makes ReadExactly throw
			// EndOfStreamException, which is an IOException.
			if (stream.ReadAtLeast(length, 4, false) < 4)
				return null;
			byte[] body = new byte[BitConverter.ToInt32(length, 0)];
			stream.ReadExactly(body);
			return body;
		}

		public static void WriteFrame(Stream stream, byte[] body)
		{
			// The length prefix uses machine byte order, matching what ReadFrame decodes. The
			// prefix, body and flush go out in that order for every reply.
			stream.Write(BitConverter.GetBytes(body.Length));
			stream.Write(body);
			stream.Flush();
		}
	}
}
