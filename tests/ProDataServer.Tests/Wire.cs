using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Text;
using Brimeto.SCS900.Data.ProData;
using ProDataIPC;
using Xunit;

// The native engine stand-in keeps one state per process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProDataServer.Tests
{
	/// <summary>
	/// A client's side of the wire: frames a request with ProDataBase.OutputToBytes and reads the reply
	/// back with IPCCommand, as a client does.
	/// </summary>
	public static class Wire
	{
		public static byte[] Request(ProCommands command, params object[] members)
		{
			return ProDataBase.OutputToBytes((int)command, members.Select(Member));
		}

		public static (int Code, IPCCommand Reply) Read(ProCommands command, byte[] reply)
		{
			return (BitConverter.ToInt32(reply, 0), new IPCCommand((int)command, reply));
		}

		/// <summary>Sends a request through InvokeCommand, as the server does, and reads its reply.</summary>
		public static (int Code, IPCCommand Reply) Call(ProDataServerModel model, ProCommands command, params object[] members)
		{
			return Read(command, model.InvokeCommand(Request(command, members)));
		}

		/// <summary>Reads a project file holding the text, as a client does.</summary>
		public static void ReadProject(ProDataServerModel model, string text)
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, text);
			Assert.Equal(0, Call(model, ProCommands.TM_ReadProject, Encoding.ASCII.GetBytes(path + "\0"), 0).Code);
			File.Delete(path);
		}

		public static ProMemberType Member(object value)
		{
			Type type = value.GetType();
			ProMemberTypes kind =
				value is int ? ProMemberTypes.Int :
				value is double ? ProMemberTypes.Double :
				value is sbyte ? ProMemberTypes.Sbyte :
				value is bool ? ProMemberTypes.Bool :
				value is string ? ProMemberTypes.String :
				value is byte[] ? ProMemberTypes.ByteArray :
				value is double[] ? ProMemberTypes.DoubleArray :
				value is int[] ? ProMemberTypes.IntArray :
				value is PRO_LOCATION[] ? ProMemberTypes.LocationArray :
				value is PRO_SEGMENT[] ? ProMemberTypes.ProSegmentArray :
				value is PRO_XSECTION_SEGMENT[] ? ProMemberTypes.ProXSectionSegmentArray :
				value is PRO_XSECTION_POLYLINE[] ? ProMemberTypes.ProXSectionPolylineArray :
				value is PolysegAPIConstants.POLYSEG_NODE ? ProMemberTypes.PolysegNode :
				value is PolysegAPIConstants.POLYSEG_HEADER ? ProMemberTypes.PolysegHeader :
				value is PolysegAPIConstants.POLYSEG_SEGMENT ? ProMemberTypes.PolysegSegment :
				throw new ArgumentException("no member kind for " + type);
			return new ProMemberType(kind, type, value);
		}

		/// <summary>
		/// A reply member that IPCCommand has no getter for (the handlers only set it): PRO_SEGMENT[],
		/// PRO_XSECTION_POLYLINE[], PRO_XSECTION_SEGMENT[], POLYSEG_SEGMENT.
		/// </summary>
		public static T Member<T>(IPCCommand reply, int i)
		{
			var members = (List<ProMemberType>)typeof(IPCCommand).GetField("members", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(reply);
			return (T)members[i].member;
		}

		/// <summary>A name as the engine takes it: ASCII, NUL-padded to 17 bytes.</summary>
		public static byte[] Name(string name)
		{
			byte[] bytes = new byte[17];
			Encoding.ASCII.GetBytes(name, 0, name.Length, bytes, 0);
			return bytes;
		}

		/// <summary>The text of a NUL-terminated byte array.</summary>
		public static string Text(byte[] bytes)
		{
			int end = Array.IndexOf(bytes, (byte)0);
			return Encoding.ASCII.GetString(bytes, 0, end < 0 ? bytes.Length : end);
		}
	}
}
