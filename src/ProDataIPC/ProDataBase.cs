/*
 * Converts message data to and from a flat byte buffer for passing between processes. The static
 * OutputToBytes writes a leading Int32 message type. Each member then gets an Int32 type id and a
 * payload: an Int32 length plus raw bytes for byte arrays, an Int32 element count plus each
 * element for other arrays, an Int32 UTF-16 byte count plus the bytes for strings, and the
 * marshalled struct bytes for anything else. The static InputFromBytes walks such a buffer from a
 * given offset, picks a reader by each type id, and passes every value, in buffer order, to an
 * IPCCommand through its Add methods. CheckRange guards each read, and the instance methods handle
 * only a single Int32 tag supplied by GetDataType.
 */
using Brimeto.SCS900.Data.ProData;
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;


namespace ProDataIPC
{
	/// <summary>
	/// The instance side handles a per-class Int32 tag, while the static side handles the typed
	/// member stream used for every message, and the two are not combined here.
	/// </summary>
	public class ProDataBase
	{
		public ProDataBase()
		{}
		
	    /// <summary>
	    /// This is the tag written first by OutputToBytes and compared by InputFromBytes. The base
	    /// returns 0, so a subclass that does not override it matches any buffer whose first four
	    /// bytes are zero.
	    /// </summary>
	    protected virtual int GetDataType()
	    {
	    	return 0;
	    }
	
        /// <summary>
        /// converts class to bytes. Final result must start with DataType
        /// </summary>
        /// <returns>System.Byte[]</returns>
        public virtual byte[] OutputToBytes()
        {
            // BitConverter uses the machine's byte order, the same layout Marshal.WriteInt32 uses
            // in the static writer, so the four bytes read back correctly on a machine with the
            // same endianness.
            return BitConverter.GetBytes(GetDataType());
        }

        /// <summary>
        /// Tries to parse data and returns TRUE on success
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public virtual bool InputFromBytes(byte[] bytes)
        {
            // A buffer shorter than four bytes makes BitConverter throw instead of returning
            // false, and a null buffer also throws.
            Int32 dType = BitConverter.ToInt32(bytes, 0);
            return dType == GetDataType();
        }
        
        /// <summary>
        /// The method makes two passes over members. The first sums the exact buffer size and the
        /// second writes into a pinned array, so both passes must follow the same layout rules or
        /// writes run past the end or leave unused bytes. members is enumerated twice and must
        /// yield the same sequence both times. Example: MsgType plus one string member "AB" gives 4
        /// + 4 (type id) + 4 (length) + 4 (two UTF-16 chars) = 16 bytes.
        /// </summary>
        public static byte[] OutputToBytes(int MsgType, IEnumerable<ProMemberType> members)
        {
            // Marshal.SizeOf of the boxed int is 4, the space for the leading message type.
            int count = Marshal.SizeOf(MsgType);

            // get Total byte count
            foreach (ProMemberType member in members)
            {
                count += Marshal.SizeOf(typeof(Int32)); //member type id

                // byte[] is tested before the general array case so it is written as a length plus
                // raw bytes rather than element by element. A null byte array still costs its
                // 4-byte length, matching the zero length the writer emits.
                if (member.member_type == typeof(byte[]))
                {
                    count += Marshal.SizeOf(typeof(Int32));
                    if (member.member != null)
                        count += (member.member as byte[]).Length;
                }
                else if (member.member_type.IsArray)
                {
                    // The element type decides the per-element layout: strings get their own
                    // length prefix, and everything else takes its marshalled size.
                    Type subType = member.member_type.GetElementType();
                    count += Marshal.SizeOf(typeof(Int32)); //array member size int
                    Array array = (Array)member.member;
                    // A null array has already reserved its count slot above, and the writer fills
                    // that slot with 0.
                    if (array == null)
                        continue;
                    foreach (object d in array)
                    {
                        if (subType != typeof(string))
                        {
                            // Each element is sized by its marshalled layout, so a double[] of
                            // three items adds 24 after the 4-byte count.
                            count += Marshal.SizeOf(d);
                        }
                        else
                        {
                            // Each string element carries its own Int32 byte count followed by its
                            // UTF-16 bytes. A null element takes only the count.
                            count += Marshal.SizeOf(typeof(Int32));
                            if (d != null)
                                count += Encoding.Unicode.GetByteCount((d as string));
                        }
                    }
                }
                else if (member.member_type == typeof(string))
                {
                    // A single string uses the same length-prefixed UTF-16 layout as string
                    // elements, and a null string costs just the 4-byte length.
                    count += Marshal.SizeOf(typeof(Int32));
                    if (member.member != null)
                        count += Encoding.Unicode.GetByteCount((member.member as string));
                }
                else
                {
                    // Any other member is sized by Marshal.SizeOf of its runtime value, which is
                    // also the amount the writer advances by.
                    count += Marshal.SizeOf(member.member);
                }
            }

            // allocate needed memory
            byte[] bytes = new byte[count];

            // marshall into byte[]
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            // The array is pinned so raw addresses into it stay fixed while writing. offset is the
            // running write position shared by every branch below.
            int offset = 0;
            // InputFromBytes reads type ids from its start offset, so to parse this output the
            // start must skip these four message-type bytes.
            Marshal.WriteInt32(handle.AddrOfPinnedObject() + offset, MsgType);
            offset += Marshal.SizeOf(MsgType);
            
            foreach (ProMemberType member in members)
            {
                // The id written is enum_Type, while the layout chosen below depends on
                // member_type. The reader picks its layout from the id alone, so the two must
                // describe the same shape.
                Marshal.WriteInt32(handle.AddrOfPinnedObject() + offset, (int)member.enum_Type);
                offset += Marshal.SizeOf(typeof(Int32));

                if (member.member_type == typeof(byte[]))
                {
                    // A null byte array is written as length 0 with no payload.
                    byte[] byteArr = member.member as byte[] ?? new byte[0];
                    Marshal.WriteInt32(handle.AddrOfPinnedObject() + offset, byteArr.Length);
                    offset += Marshal.SizeOf(typeof(Int32));
                    Marshal.Copy( byteArr, 0, handle.AddrOfPinnedObject() + offset, byteArr.Length);
                    offset += byteArr.Length;
                }
                else if (member.member_type.IsArray)
                {
                    Type subType = member.member_type.GetElementType();
                    if (member.member != null)
                    {
                        Array array = (Array)member.member;
                        // An element count, not a byte count, precedes the elements.
                        Marshal.WriteInt32(handle.AddrOfPinnedObject() + offset, array.Length);
                        offset += Marshal.SizeOf(typeof(Int32));

                        foreach (object d in array)
                        {
                            if (subType != typeof(string))
                            {
                                // fDeleteOld is false because the destination is freshly allocated
                                // managed memory with nothing to release.
                                Marshal.StructureToPtr(d, handle.AddrOfPinnedObject() + offset, false);
                                offset += Marshal.SizeOf(d);
                            }
                            else
                            {
                                if (d != null)
                                {
                                    byte[] sb = Encoding.Unicode.GetBytes(d as string);
                                    Marshal.WriteInt32(handle.AddrOfPinnedObject() + offset, sb.Length);
                                    offset += Marshal.SizeOf(typeof(Int32));

                                    Marshal.Copy(sb, 0, handle.AddrOfPinnedObject() + offset, sb.Length);
                                    offset += sb.Length;
                                }
                                else
                                {
                                    // A zero length with no bytes keeps the output aligned with
                                    // the count pass, which reserved only the 4-byte count here.
                                    Marshal.WriteInt32(handle.AddrOfPinnedObject() + offset, 0 );
                                    offset += Marshal.SizeOf(typeof(Int32));
                                }
                            }
                        }
                    }
                    // if no members were assigned to member, then write 0
                    else
                    {
                        Marshal.WriteInt32(handle.AddrOfPinnedObject() + offset, 0 );
                        offset += Marshal.SizeOf(typeof(Int32));
                    }
                }
                else if (member.member_type == typeof(string))
                {
                    if (member.member != null)
                    {
                        byte[] sb = Encoding.Unicode.GetBytes( member.member as string);
                        Marshal.WriteInt32(handle.AddrOfPinnedObject() + offset, sb.Length);
                        offset += Marshal.SizeOf(typeof(Int32));

                        Marshal.Copy(sb, 0, handle.AddrOfPinnedObject() + offset, sb.Length);
                        offset += sb.Length;
                    }
                    else
                    {
                        // Null and empty strings both become length 0, and InputFromBytes turns
                        // length 0 into an empty string, so null does not survive the round trip.
                        Marshal.WriteInt32(handle.AddrOfPinnedObject() + offset, 0 );
                        offset += Marshal.SizeOf(typeof(Int32));
                    }
                }
                else
                {
                    // This copies the value's marshalled form, for example 8 bytes for a double.
                    Marshal.StructureToPtr(member.member, handle.AddrOfPinnedObject() + offset, false);
                    offset += Marshal.SizeOf(member.member);
                }
            }

            // Unpinning leaves the returned array as ordinary managed memory.
            handle.Free();

            return bytes;
        }

        // Summary
        // This does the opposite of OutputToBytes
        // Data is parsed by reading off a byte stream one element at a time.
        // Finally The command elements are pushed onto the passed in command reference
        //
        public static void InputFromBytes(byte[] bytes, Int32 start, IPCCommand command)
        {
            // The buffer stays pinned for the whole parse so the raw reads below see a fixed
            // address. The finally block releases it even when a range check throws.
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            // Parsing begins at start. Every byte from there to the end must form
            // type-id-and-payload records, because the loop stops only at the end of the buffer.
            int offset = start;

            try
            {
                // The loop ends exactly at the end of the buffer, and one to three leftover bytes
                // fail the next range check.
                while (offset < bytes.Length)
                {
                    CheckRange(bytes, offset, Marshal.SizeOf(typeof(Int32)));
                    int typeId = Marshal.ReadInt32(handle.AddrOfPinnedObject() + offset);
                    offset += Marshal.SizeOf(typeof(Int32));

                    // Any integer casts to the enum, so an id with no branch below falls to the
                    // default case and is read as an Int32.
                    ProMemberTypes nextType = (ProMemberTypes)typeId;
                    if (nextType == ProMemberTypes.ProSegmentArray)
                    {
                        CheckRange(bytes, offset, Marshal.SizeOf(typeof(Int32)));
                        int sz = Marshal.ReadInt32(handle.AddrOfPinnedObject() + offset);
                        offset += Marshal.SizeOf(typeof(Int32));
                        Type t = typeof(PRO_SEGMENT);
                        // Multiplying in long keeps a huge count from wrapping to a small or
                        // negative size. A negative count gives a negative size, which CheckRange
                        // rejects.
                        CheckRange(bytes, offset, (long)sz * Marshal.SizeOf(t));
                        PRO_SEGMENT[] newArr;
                        if (sz == 0)
                            newArr = new PRO_SEGMENT[0];
                        else
                            newArr = new PRO_SEGMENT[sz];

                        for( int i = 0; i < sz; i++)
                        {
                            // Each element is copied out of the buffer into a new managed struct.
                            // offset advances by its marshalled size, the same size the range
                            // check multiplied by.
                            object value = Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, t);
                            offset += Marshal.SizeOf(value);
                            newArr[i] = (PRO_SEGMENT)value;
                        }

                        // The array is handed to the command whole once all elements are read, and
                        // values reach the command in the same order the writer listed its
                        // members.
                        command.AddProSegmentArray(newArr);
                    }
                    else if (nextType == ProMemberTypes.LocationArray)
                    {
                        CheckRange(bytes, offset, Marshal.SizeOf(typeof(Int32)));
                        int sz = Marshal.ReadInt32(handle.AddrOfPinnedObject() + offset);
                        offset += Marshal.SizeOf(typeof(Int32));
                        Type t = typeof(PRO_LOCATION);
                        // This uses the same count-prefixed layout as the segment array, with
                        // PRO_LOCATION elements.
                        CheckRange(bytes, offset, (long)sz * Marshal.SizeOf(t));
                        PRO_LOCATION[] newArr;
                        if (sz == 0)
                            newArr = new PRO_LOCATION[0];
                        else
                            newArr = new PRO_LOCATION[sz];

                        for (int i = 0; i < sz; i++)
                        {
                            object value = Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, t);
                            offset += Marshal.SizeOf(value);
                            newArr[i] = (PRO_LOCATION)value;
                        }

                        command.AddLocationArray(newArr);
                    }
                    else if (nextType == ProMemberTypes.ProXSectionSegmentArray)
                    {
                        CheckRange(bytes, offset, Marshal.SizeOf(typeof(Int32)));
                        int sz = Marshal.ReadInt32(handle.AddrOfPinnedObject() + offset);
                        offset += Marshal.SizeOf(typeof(Int32));
                        Type t = typeof(PRO_XSECTION_SEGMENT);
                        // This uses the same count-prefixed layout, with PRO_XSECTION_SEGMENT
                        // elements.
                        CheckRange(bytes, offset, (long)sz * Marshal.SizeOf(t));
                        PRO_XSECTION_SEGMENT[] newArr;
                        if (sz == 0)
                            newArr = new PRO_XSECTION_SEGMENT[0];
                        else
                            newArr = new PRO_XSECTION_SEGMENT[sz];

                        for (int i = 0; i < sz; i++)
                        {
                            object value = Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, t);
                            offset += Marshal.SizeOf(value);
                            newArr[i] = (PRO_XSECTION_SEGMENT)value;
                        }

                        command.AddProXSectionSegmentArray(newArr);
                    }
                    else if (nextType == ProMemberTypes.ProXSectionPolylineArray)
                    {
                        CheckRange(bytes, offset, Marshal.SizeOf(typeof(Int32)));
                        int sz = Marshal.ReadInt32(handle.AddrOfPinnedObject() + offset);
                        offset += Marshal.SizeOf(typeof(Int32));
                        Type t = typeof(PRO_XSECTION_POLYLINE);
                        // This uses the same count-prefixed layout, with PRO_XSECTION_POLYLINE
                        // elements.
                        CheckRange(bytes, offset, (long)sz * Marshal.SizeOf(t));
                        PRO_XSECTION_POLYLINE[] newArr;
                        if (sz == 0)
                            newArr = new PRO_XSECTION_POLYLINE[0];
                        else
                            newArr = new PRO_XSECTION_POLYLINE[sz];

                        for (int i = 0; i < sz; i++)
                        {
                            object value = Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, t);
                            offset += Marshal.SizeOf(value);
                            newArr[i] = (PRO_XSECTION_POLYLINE)value;
                        }

                        command.AddProXSectionPolylineArray(newArr);
                    }
                    else if (nextType == ProMemberTypes.ByteArray)
                    {
                        CheckRange(bytes, offset, Marshal.SizeOf(typeof(Int32)));
                        int sz = Marshal.ReadInt32(handle.AddrOfPinnedObject() + offset);
                        offset += Marshal.SizeOf(typeof(Int32));
                        // Here the length is already a byte count, so it is checked directly
                        // without multiplying.
                        CheckRange(bytes, offset, sz);
                        byte[] newArr;
                        if ( sz == 0 )
                            newArr = new byte[0];
                        else
                        {
                            newArr = new byte[sz];
                            Marshal.Copy(handle.AddrOfPinnedObject() + offset, newArr, 0, sz);
                            // offset moves only when bytes were copied; with length 0 there is no
                            // payload to skip.
                            offset = offset + sz;
                        }

                        command.AddByteArray(newArr);
                    }
                    else if (nextType == ProMemberTypes.DoubleArray)
                    {
                        CheckRange(bytes, offset, Marshal.SizeOf(typeof(Int32)));
                        int sz = Marshal.ReadInt32(handle.AddrOfPinnedObject() + offset);
                        offset += Marshal.SizeOf(typeof(Int32));
                        // Each double takes eight bytes, so a count of 3 needs 24 bytes after the
                        // count.
                        CheckRange(bytes, offset, (long)sz * Marshal.SizeOf(typeof(Double)));
                        double[] newArr;
                        if ( sz == 0 )
                            newArr = new double[0];
                        else
                        {
                            newArr = new double[sz];
                            Type t = typeof(Double);
                            for (int i = 0; i < sz; i++)
                            {
                                object value = Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, t);
                                offset += Marshal.SizeOf(value);
                                newArr[i] = (Double)value;
                            }
                        }
                        command.AddDoubleArray(newArr);
                    }
                    else if (nextType == ProMemberTypes.IntArray)
                    {
                        CheckRange(bytes, offset, Marshal.SizeOf(typeof(Int32)));
                        int sz = Marshal.ReadInt32(handle.AddrOfPinnedObject() + offset);
                        offset += Marshal.SizeOf(typeof(Int32));
                        // Each int takes four bytes, so a count of 5 needs 20 bytes after the
                        // count.
                        CheckRange(bytes, offset, (long)sz * Marshal.SizeOf(typeof(Int32)));
                        int[] newArr;
                        if (sz == 0)
                            newArr = new int[0];
                        else
                        {
                            newArr = new int[sz];
                            Type t = typeof(Int32);
                            for (int i = 0; i < sz; i++)
                            {
                                object value = Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, t);
                                offset += Marshal.SizeOf(value);
                                newArr[i] = (Int32)value;
                            }
                        }
                        command.AddIntArray(newArr);
                    }
                    else if (nextType == ProMemberTypes.String)
                    {
                        CheckRange(bytes, offset, Marshal.SizeOf(typeof(Int32)));
                        int sz = Marshal.ReadInt32(handle.AddrOfPinnedObject() + offset);
                        offset += Marshal.SizeOf(typeof(Int32));
                        // The length is the UTF-16 byte count, not the character count, so "AB"
                        // arrives with length 4.
                        CheckRange(bytes, offset, sz);
                        string newString;
                        if ( sz == 0 )
                            newString = "";
                        else
                        {
                            byte[] b = new byte[sz];
                            Marshal.Copy(handle.AddrOfPinnedObject() + offset, b, 0, sz);
                            offset = offset + sz;
                            // Encoding.Unicode is UTF-16 little-endian, the same encoding
                            // OutputToBytes uses.
                            newString = Encoding.Unicode.GetString(b, 0, sz);
                        }

                        command.AddString(newString);
                    }
                    else
                    {
                        // Single fixed-size values share one path: each case checks room for its
                        // type, reads it and passes it on. The offset step happens once, after the
                        // switch.
                        Type t;
                        object value;
                        switch(nextType)
                        {
                            case ProMemberTypes.Int:
                                t = typeof(Int32);
                                CheckRange(bytes, offset, Marshal.SizeOf(t));
                                value = Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, t);
                                command.AddInt((Int32)value);
                                break;
                            case ProMemberTypes.Bool:
                                // Boolean marshals as a 4-byte value, so four bytes are checked
                                // here and consumed after the switch.
                                t = typeof(Boolean);
                                CheckRange(bytes, offset, Marshal.SizeOf(t));
                                value = Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, t);
                                command.AddBool((Boolean)value);
                                break;
                            case ProMemberTypes.Double:
                                t = typeof(Double);
                                CheckRange(bytes, offset, Marshal.SizeOf(t));
                                value = Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, t);
                                command.AddDouble((Double)value);
                                break;
                            case ProMemberTypes.Sbyte:
                                // sbyte marshals as one byte, so offset advances by 1.
                                t = typeof(sbyte);
                                CheckRange(bytes, offset, Marshal.SizeOf(t));
                                value = Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, t);
                                command.AddSbyte((sbyte)value);
                                break;
                            case ProMemberTypes.PolysegNode:
                                // The Polyseg structs are read using their marshalling layout from
                                // PolysegAPIConstants, and each needs its full struct size
                                // available.
                                t = typeof(PolysegAPIConstants.POLYSEG_NODE);
                                CheckRange(bytes, offset, Marshal.SizeOf(t));
                                value = Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, t);
                                command.AddPolysegNode((PolysegAPIConstants.POLYSEG_NODE)value);
                                break;
                            case ProMemberTypes.PolysegHeader:
                                t = typeof(PolysegAPIConstants.POLYSEG_HEADER);
                                CheckRange(bytes, offset, Marshal.SizeOf(t));
                                value = Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, t);
                                command.AddPolysegHeader((PolysegAPIConstants.POLYSEG_HEADER)value);
                                break;
                            case ProMemberTypes.PolysegSegment:
                                t = typeof(PolysegAPIConstants.POLYSEG_SEGMENT);
                                CheckRange(bytes, offset, Marshal.SizeOf(t));
                                value = Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, t);
                                command.AddPolysegSegment((PolysegAPIConstants.POLYSEG_SEGMENT)value);
                                break;
                            default:
                                // Unrecognized ids are read as Int32 values and added as ints.
                                t = typeof(Int32);
                                CheckRange(bytes, offset, Marshal.SizeOf(t));
                                value = Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, t);
                                command.AddInt((Int32)value);
                                break;
                        }
                        // Marshal.SizeOf of the boxed value gives the bytes consumed: 4 for Int
                        // and Bool, 8 for Double, 1 for Sbyte, and the struct size for the Polyseg
                        // types.
                        offset += Marshal.SizeOf(value);
                    }
                }
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>
        /// Throws ArgumentException unless the size bytes starting at offset lie wholly inside the
        /// buffer.
        /// </summary>
        private static void CheckRange(byte[] bytes, int offset, long size)
        {
            // Comparing size with bytes.Length - offset, once offset is known to be in range,
            // avoids the int overflow that offset + size could hit. Example: length 10, offset 8,
            // size 4 gives 4 > 2, so it throws, while offset 10 with size 0 passes.
            if (size < 0 || offset < 0 || offset > bytes.Length || size > bytes.Length - offset)
                throw new ArgumentException("Data ends before the value at offset " + offset + ".", "bytes");
        }


	}
}
