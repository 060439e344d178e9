using Brimeto.SCS900.Data.ProData;
using System;
using System.Collections.Generic;


namespace ProDataIPC
{
	/// <summary>
	/// One command as it crosses the pipe: the members of a request, read by the handler, replaced by its
	/// outputs and written back after the handler's return code.
	/// </summary>
	public class IPCCommand
	{
		private readonly int commandId;
		private readonly List<ProMemberType> members = new List<ProMemberType>();

		/// <summary>
		/// Parsing starts at offset 4, so the first four bytes are not read as a member. Members
		/// are appended in wire order, and the getters address them by that position. Truncated
		/// data throws ArgumentException.
		/// </summary>
		public IPCCommand(int commandId, byte[] bytes)
		{
			this.commandId = commandId;
			ProDataBase.InputFromBytes(bytes, 4, this);
		}

		/// <summary>
		/// The reply: the return code, then every member in order.
		/// </summary>
		public byte[] OutputToClient(int code)
		{
			// Set replaces a member in its own slot, so the reply keeps the request's positions
			// for every member that is not appended.
			return ProDataBase.OutputToBytes(code, members);
		}

		/// <summary>
		/// Unboxing needs the exact stored type. GetDouble on a member stored as Int throws
		/// InvalidCastException rather than widening. An index at or past the member count throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private T Get<T>(int i)
		{
			return (T)members[i].member;
		}

		/// <summary>
		/// Replaces member i, or appends it when i is the member count.
		/// </summary>
		private void Set<T>(int i, ProMemberTypes type, T value)
		{
			// The tag written on the wire comes from type, while typeof(T) picks how OutputToBytes
			// encodes the payload. Each setter pairs them so the reader decodes the same shape. A
			// replaced member may change type.
			ProMemberType member = new ProMemberType(type, typeof(T), value);
			// An index above Count reaches the list indexer and throws
			// ArgumentOutOfRangeException, so slots cannot be skipped.
			if (i == members.Count)
				members.Add(member);
			else
				members[i] = member;
		}

		public int GetInt(int i) { return Get<int>(i); }
		public double GetDouble(int i) { return Get<double>(i); }
		public sbyte GetSbyte(int i) { return Get<sbyte>(i); }
		public bool GetBool(int i) { return Get<bool>(i); }
		public string GetString(int i) { return Get<string>(i); }
		public byte[] GetByteArray(int i) { return Get<byte[]>(i); }
		public double[] GetDoubleArray(int i) { return Get<double[]>(i); }
		public int[] GetIntArray(int i) { return Get<int[]>(i); }
		public PRO_LOCATION[] GetLocationArray(int i) { return Get<PRO_LOCATION[]>(i); }
		public PolysegAPIConstants.POLYSEG_NODE GetPolysegNode(int i) { return Get<PolysegAPIConstants.POLYSEG_NODE>(i); }
		public PolysegAPIConstants.POLYSEG_HEADER GetPolysegHeader(int i) { return Get<PolysegAPIConstants.POLYSEG_HEADER>(i); }

		public void SetInt(int i, int v) { Set(i, ProMemberTypes.Int, v); }
		public void SetDouble(int i, double v) { Set(i, ProMemberTypes.Double, v); }
		public void SetSbyte(int i, sbyte v) { Set(i, ProMemberTypes.Sbyte, v); }
		public void SetBool(int i, bool v) { Set(i, ProMemberTypes.Bool, v); }
		public void SetString(int i, string v) { Set(i, ProMemberTypes.String, v); }
		public void SetByteArray(int i, byte[] v) { Set(i, ProMemberTypes.ByteArray, v); }
		public void SetDoubleArray(int i, double[] v) { Set(i, ProMemberTypes.DoubleArray, v); }
		public void SetIntArray(int i, int[] v) { Set(i, ProMemberTypes.IntArray, v); }
		public void SetLocationArray(int i, PRO_LOCATION[] v) { Set(i, ProMemberTypes.LocationArray, v); }
		public void SetProSegmentArray(int i, PRO_SEGMENT[] v) { Set(i, ProMemberTypes.ProSegmentArray, v); }
		public void SetProXSectionSegmentArray(int i, PRO_XSECTION_SEGMENT[] v) { Set(i, ProMemberTypes.ProXSectionSegmentArray, v); }
		public void SetProXSectionPolylineArray(int i, PRO_XSECTION_POLYLINE[] v) { Set(i, ProMemberTypes.ProXSectionPolylineArray, v); }
		// A node that a failed insert did not make still goes out, as an empty one.
		public void SetPolysegNode(int i, PolysegAPIConstants.POLYSEG_NODE v) { Set(i, ProMemberTypes.PolysegNode, v ?? new PolysegAPIConstants.POLYSEG_NODE()); }
		public void SetPolysegHeader(int i, PolysegAPIConstants.POLYSEG_HEADER v) { Set(i, ProMemberTypes.PolysegHeader, v); }
		public void SetPolysegSegment(int i, PolysegAPIConstants.POLYSEG_SEGMENT v) { Set(i, ProMemberTypes.PolysegSegment, v); }

		/// <summary>
		/// Each Add appends at the current end, so calling them in sequence sets the reply members
		/// in that order.
		/// </summary>
		public void AddInt(int v) { SetInt(members.Count, v); }
		public void AddDouble(double v) { SetDouble(members.Count, v); }
		public void AddSbyte(sbyte v) { SetSbyte(members.Count, v); }
		public void AddBool(bool v) { SetBool(members.Count, v); }
		public void AddString(string v) { SetString(members.Count, v); }
		public void AddByteArray(byte[] v) { SetByteArray(members.Count, v); }
		public void AddDoubleArray(double[] v) { SetDoubleArray(members.Count, v); }
		public void AddIntArray(int[] v) { SetIntArray(members.Count, v); }
		public void AddLocationArray(PRO_LOCATION[] v) { SetLocationArray(members.Count, v); }
		public void AddProSegmentArray(PRO_SEGMENT[] v) { SetProSegmentArray(members.Count, v); }
		public void AddProXSectionSegmentArray(PRO_XSECTION_SEGMENT[] v) { SetProXSectionSegmentArray(members.Count, v); }
		public void AddProXSectionPolylineArray(PRO_XSECTION_POLYLINE[] v) { SetProXSectionPolylineArray(members.Count, v); }
		public void AddPolysegNode(PolysegAPIConstants.POLYSEG_NODE v) { SetPolysegNode(members.Count, v); }
		public void AddPolysegHeader(PolysegAPIConstants.POLYSEG_HEADER v) { SetPolysegHeader(members.Count, v); }
		public void AddPolysegSegment(PolysegAPIConstants.POLYSEG_SEGMENT v) { SetPolysegSegment(members.Count, v); }
	}
}
