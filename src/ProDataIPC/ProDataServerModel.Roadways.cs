/*
 * Each handler serves one client request by unpacking positional argument slots from the raw bytes
 * through IPCCommand, calling one native routine in EngineInterop or PolySegNative, and packing a
 * reply. Slots are read by index in the order of the native signature, so the client must fill
 * every slot, including ones the native call only writes. Slots passed by ref, and byte-array
 * buffers, are written back into the same IPCCommand before OutputToClient builds the reply around
 * the status code. Input-only slots are not written back. None of these methods touch class
 * fields, so each call depends only on its own packet and the native side.
 */
using System;
using System.Runtime.InteropServices;
namespace ProDataIPC {
	public partial class ProDataServerModel {
		/// <summary>
		/// Slots 0 and 1 are input ints, and slots 2 and 3 are byte buffers handed to the native
		/// call.
		/// </summary>
		public byte[] TM_EditRoad(byte[] commands) {
			int arg_0;
			int arg_1;
			byte[] array;
			byte[] array2;
			int result = 0;
			IPCCommand iPCCommand = new IPCCommand((int)ProCommands.TM_EditRoad, commands);
			arg_0 = iPCCommand.GetInt(0);
			arg_1 = iPCCommand.GetInt(1);
			array = iPCCommand.GetByteArray(2);
			array2 = iPCCommand.GetByteArray(3);
			result = EngineInterop.TM_EditRoad(arg_0, arg_1, array, array2);
			// The buffers are stored back so that any bytes the native call wrote into them reach
			// the client in the reply.
			iPCCommand.SetByteArray(2, array);
			iPCCommand.SetByteArray(3, array2);
			// The native return value becomes the reply status; here and below it is never
			// inspected on the managed side.
			return iPCCommand.OutputToClient(result);
		}

		/// <summary>
		/// Slots 0 and 1 are inputs, slots 2 to 6 are in/out ints, and slot 7 is a buffer. Eight
		/// slots in all, each of which must be present in the request.
		/// </summary>
		public byte[] TM_GetRoadway(byte[] commands) {
			int arg_0;
			int arg_1;
			int arg_2;
			int arg_3;
			int arg_4;
			int arg_5;
			int arg_6;
			byte[] array;
			int result = 0;
			IPCCommand iPCCommand = new IPCCommand((int)ProCommands.TM_GetRoadway, commands);
			arg_0 = iPCCommand.GetInt(0);
			arg_1 = iPCCommand.GetInt(1);
			arg_2 = iPCCommand.GetInt(2);
			arg_3 = iPCCommand.GetInt(3);
			arg_4 = iPCCommand.GetInt(4);
			arg_5 = iPCCommand.GetInt(5);
			arg_6 = iPCCommand.GetInt(6);
			array = iPCCommand.GetByteArray(7);
			result = EngineInterop.TM_GetRoadway(arg_0, arg_1, ref arg_2, ref arg_3, ref arg_4, ref arg_5, ref arg_6, array);
			// Only the ref slots and the buffer are written back; slots 0 and 1 return to the
			// client as sent.
			iPCCommand.SetInt(2, arg_2);
			iPCCommand.SetInt(3, arg_3);
			iPCCommand.SetInt(4, arg_4);
			iPCCommand.SetInt(5, arg_5);
			iPCCommand.SetInt(6, arg_6);
			iPCCommand.SetByteArray(7, array);
			return iPCCommand.OutputToClient(result);
		}

		/// <summary>
		/// Slots 0 to 3 are input only, slot 4 is a buffer and slot 5 is an in/out int. So only
		/// slots 4 and 5 are refreshed after the call.
		/// </summary>
		public byte[] TM_SaveRoadway(byte[] commands) {
			int arg_0;
			int arg_1;
			int arg_2;
			int arg_3;
			byte[] array;
			int arg_5;
			int result = 0;
			IPCCommand iPCCommand = new IPCCommand((int)ProCommands.TM_SaveRoadway, commands);
			arg_0 = iPCCommand.GetInt(0);
			arg_1 = iPCCommand.GetInt(1);
			arg_2 = iPCCommand.GetInt(2);
			arg_3 = iPCCommand.GetInt(3);
			array = iPCCommand.GetByteArray(4);
			arg_5 = iPCCommand.GetInt(5);
			result = EngineInterop.TM_SaveRoadway(arg_0, arg_1, arg_2, arg_3, array, ref arg_5);
			iPCCommand.SetByteArray(4, array);
			iPCCommand.SetInt(5, arg_5);
			return iPCCommand.OutputToClient(result);
		}

		/// <summary>
		/// Slot 0 is the input, and slot 1 carries the count the native call reports back through
		/// its ref parameter.
		/// </summary>
		public byte[] TM_GetNumberSurfaces(byte[] commands) {
			int arg_0;
			int arg_1;
			int result = 0;
			IPCCommand iPCCommand = new IPCCommand((int)ProCommands.TM_GetNumberSurfaces, commands);
			arg_0 = iPCCommand.GetInt(0);
			arg_1 = iPCCommand.GetInt(1);
			result = EngineInterop.TM_GetNumberSurfaces(arg_0, ref arg_1);
			iPCCommand.SetInt(1, arg_1);
			return iPCCommand.OutputToClient(result);
		}

		/// <summary>
		/// The slot layout matches TM_GetRoadway: two inputs, five in/out ints at 2 to 6, and a
		/// buffer at 7.
		/// </summary>
		public byte[] TM_GetSurface(byte[] commands) {
			int arg_0;
			int arg_1;
			int arg_2;
			int arg_3;
			int arg_4;
			int arg_5;
			int arg_6;
			byte[] array;
			int result = 0;
			IPCCommand iPCCommand = new IPCCommand((int)ProCommands.TM_GetSurface, commands);
			arg_0 = iPCCommand.GetInt(0);
			arg_1 = iPCCommand.GetInt(1);
			arg_2 = iPCCommand.GetInt(2);
			arg_3 = iPCCommand.GetInt(3);
			arg_4 = iPCCommand.GetInt(4);
			arg_5 = iPCCommand.GetInt(5);
			arg_6 = iPCCommand.GetInt(6);
			array = iPCCommand.GetByteArray(7);
			result = EngineInterop.TM_GetSurface(arg_0, arg_1, ref arg_2, ref arg_3, ref arg_4, ref arg_5, ref arg_6, array);
			iPCCommand.SetInt(2, arg_2);
			iPCCommand.SetInt(3, arg_3);
			iPCCommand.SetInt(4, arg_4);
			iPCCommand.SetInt(5, arg_5);
			iPCCommand.SetInt(6, arg_6);
			iPCCommand.SetByteArray(7, array);
			return iPCCommand.OutputToClient(result);
		}

		/// <summary>
		/// Slot 4 is a double and the other scalar slots are ints, so each slot must be read with
		/// the accessor of its type. For example, reading slot 4 with GetInt would misread it.
		/// </summary>
		public byte[] TM_GetHeaderTemplate(byte[] commands) {
			int arg_0;
			int arg_1;
			int arg_2;
			int arg_3;
			double arg_4;
			int arg_5;
			int arg_6;
			int arg_7;
			byte[] array;
			int result = 0;
			IPCCommand iPCCommand = new IPCCommand((int)ProCommands.TM_GetHeaderTemplate, commands);
			arg_0 = iPCCommand.GetInt(0);
			arg_1 = iPCCommand.GetInt(1);
			arg_2 = iPCCommand.GetInt(2);
			arg_3 = iPCCommand.GetInt(3);
			arg_4 = iPCCommand.GetDouble(4);
			arg_5 = iPCCommand.GetInt(5);
			arg_6 = iPCCommand.GetInt(6);
			arg_7 = iPCCommand.GetInt(7);
			array = iPCCommand.GetByteArray(8);
			result = EngineInterop.TM_GetHeaderTemplate(arg_0, arg_1, arg_2, arg_3, ref arg_4, ref arg_5, ref arg_6, ref arg_7, array);
			iPCCommand.SetDouble(4, arg_4);
			iPCCommand.SetInt(5, arg_5);
			iPCCommand.SetInt(6, arg_6);
			iPCCommand.SetInt(7, arg_7);
			iPCCommand.SetByteArray(8, array);
			return iPCCommand.OutputToClient(result);
		}

		/// <summary>
		/// Slot 0 is a double and slots 1 to 5 are input ints. Only slots 6 and 7 return values,
		/// and no buffer is involved.
		/// </summary>
		public byte[] TM_FindTemplate(byte[] commands) {
			double arg_0;
			int arg_1;
			int arg_2;
			int arg_3;
			int arg_4;
			int arg_5;
			int arg_6;
			int arg_7;
			int result = 0;
			IPCCommand iPCCommand = new IPCCommand((int)ProCommands.TM_FindTemplate, commands);
			arg_0 = iPCCommand.GetDouble(0);
			arg_1 = iPCCommand.GetInt(1);
			arg_2 = iPCCommand.GetInt(2);
			arg_3 = iPCCommand.GetInt(3);
			arg_4 = iPCCommand.GetInt(4);
			arg_5 = iPCCommand.GetInt(5);
			arg_6 = iPCCommand.GetInt(6);
			arg_7 = iPCCommand.GetInt(7);
			result = EngineInterop.TM_FindTemplate(arg_0, arg_1, arg_2, arg_3, arg_4, arg_5, ref arg_6, ref arg_7);
			iPCCommand.SetInt(6, arg_6);
			iPCCommand.SetInt(7, arg_7);
			return iPCCommand.OutputToClient(result);
		}

		/// <summary>
		/// Twenty-six slots: 0 to 5 are input ints, 6 to 8 are in/out doubles, and 9 to 25 are
		/// seventeen in/out ints. All twenty are written back after the call.
		/// </summary>
		public byte[] TM_GetShapeinTemplate(byte[] commands) {
			int arg_0;
			int arg_1;
			int arg_2;
			int arg_3;
			int arg_4;
			int arg_5;
			double arg_6;
			double arg_7;
			double arg_8;
			int arg_9;
			int arg_10;
			int arg_11;
			int arg_12;
			int arg_13;
			int arg_14;
			int arg_15;
			int arg_16;
			int arg_17;
			int arg_18;
			int arg_19;
			int arg_20;
			int arg_21;
			int arg_22;
			int arg_23;
			int arg_24;
			int arg_25;
			int result = 0;
			IPCCommand iPCCommand = new IPCCommand((int)ProCommands.TM_GetShapeinTemplate, commands);
			arg_0 = iPCCommand.GetInt(0);
			arg_1 = iPCCommand.GetInt(1);
			arg_2 = iPCCommand.GetInt(2);
			arg_3 = iPCCommand.GetInt(3);
			arg_4 = iPCCommand.GetInt(4);
			arg_5 = iPCCommand.GetInt(5);
			arg_6 = iPCCommand.GetDouble(6);
			arg_7 = iPCCommand.GetDouble(7);
			arg_8 = iPCCommand.GetDouble(8);
			arg_9 = iPCCommand.GetInt(9);
			arg_10 = iPCCommand.GetInt(10);
			arg_11 = iPCCommand.GetInt(11);
			arg_12 = iPCCommand.GetInt(12);
			arg_13 = iPCCommand.GetInt(13);
			arg_14 = iPCCommand.GetInt(14);
			arg_15 = iPCCommand.GetInt(15);
			arg_16 = iPCCommand.GetInt(16);
			arg_17 = iPCCommand.GetInt(17);
			arg_18 = iPCCommand.GetInt(18);
			arg_19 = iPCCommand.GetInt(19);
			arg_20 = iPCCommand.GetInt(20);
			arg_21 = iPCCommand.GetInt(21);
			arg_22 = iPCCommand.GetInt(22);
			arg_23 = iPCCommand.GetInt(23);
			arg_24 = iPCCommand.GetInt(24);
			arg_25 = iPCCommand.GetInt(25);
			result = EngineInterop.TM_GetShapeinTemplate(arg_0, arg_1, arg_2, arg_3, arg_4, arg_5, ref arg_6, ref arg_7, ref arg_8, ref arg_9, ref arg_10, ref arg_11, ref arg_12, ref arg_13, ref arg_14, ref arg_15, ref arg_16, ref arg_17, ref arg_18, ref arg_19, ref arg_20, ref arg_21, ref arg_22, ref arg_23, ref arg_24, ref arg_25);
			iPCCommand.SetDouble(6, arg_6);
			iPCCommand.SetDouble(7, arg_7);
			iPCCommand.SetDouble(8, arg_8);
			iPCCommand.SetInt(9, arg_9);
			iPCCommand.SetInt(10, arg_10);
			iPCCommand.SetInt(11, arg_11);
			iPCCommand.SetInt(12, arg_12);
			iPCCommand.SetInt(13, arg_13);
			iPCCommand.SetInt(14, arg_14);
			iPCCommand.SetInt(15, arg_15);
			iPCCommand.SetInt(16, arg_16);
			iPCCommand.SetInt(17, arg_17);
			iPCCommand.SetInt(18, arg_18);
			iPCCommand.SetInt(19, arg_19);
			iPCCommand.SetInt(20, arg_20);
			iPCCommand.SetInt(21, arg_21);
			iPCCommand.SetInt(22, arg_22);
			iPCCommand.SetInt(23, arg_23);
			iPCCommand.SetInt(24, arg_24);
			iPCCommand.SetInt(25, arg_25);
			return iPCCommand.OutputToClient(result);
		}

		/// <summary>
		/// Slots 0 to 2 are input ints, and slots 3 to 5 are doubles the native routine may replace
		/// through its ref parameters.
		/// </summary>
		public byte[] PSEG_AzimuthRateOfPolyseg(byte[] commands) {
			int arg_0;
			int arg_1;
			int arg_2;
			double arg_3;
			double arg_4;
			double arg_5;
			int result = 0;
			IPCCommand iPCCommand = new IPCCommand((int)ProCommands.PSEG_AzimuthRateOfPolyseg, commands);
			arg_0 = iPCCommand.GetInt(0);
			arg_1 = iPCCommand.GetInt(1);
			arg_2 = iPCCommand.GetInt(2);
			arg_3 = iPCCommand.GetDouble(3);
			arg_4 = iPCCommand.GetDouble(4);
			arg_5 = iPCCommand.GetDouble(5);
			result = PolySegNative.AzimuthRateOfPolyseg(arg_0, arg_1, arg_2, ref arg_3, ref arg_4, ref arg_5);
			iPCCommand.SetDouble(3, arg_3);
			iPCCommand.SetDouble(4, arg_4);
			iPCCommand.SetDouble(5, arg_5);
			return iPCCommand.OutputToClient(result);
		}

		/// <summary>
		/// The request carries only slots 0 and 1; slot 2 is produced here and holds the whole
		/// segment record.
		/// </summary>
		public byte[] PSEG_GetSegmentPolyseg(byte[] commands) {
			int arg_0;
			int arg_1;
			IntPtr ptr;
			Brimeto.SCS900.Data.ProData.PolysegAPIConstants.POLYSEG_SEGMENT segment;
			IPCCommand iPCCommand = new IPCCommand((int)ProCommands.PSEG_GetSegmentPolyseg, commands);
			arg_0 = iPCCommand.GetInt(0);
			arg_1 = iPCCommand.GetInt(1);
			segment = new Brimeto.SCS900.Data.ProData.PolysegAPIConstants.POLYSEG_SEGMENT();
			// The record travels through unmanaged memory sized for POLYSEG_SEGMENT, since the
			// native routine takes a raw pointer rather than a managed object.
			ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Brimeto.SCS900.Data.ProData.PolysegAPIConstants.POLYSEG_SEGMENT)));
			// fDeleteOld is false because the freshly allocated block holds no earlier structure
			// whose contents would need releasing.
			Marshal.StructureToPtr(segment, ptr, false);
			PolySegNative.GetSegmentPolyseg(arg_0, arg_1, ptr);
			// This overload of PtrToStructure fills the existing object in place, which requires
			// POLYSEG_SEGMENT to be a class; the copy must happen before the block is freed on the
			// next line.
			Marshal.PtrToStructure(ptr, segment);
			Marshal.FreeHGlobal(ptr);
			iPCCommand.SetPolysegSegment(2, segment);
			// The native return value is not captured, so the reply status is always 1 here.
			return iPCCommand.OutputToClient(1);
		}

		/// <summary>
		/// Slots 3 to 5 are the x, y and z of one point, slot 6 is an in/out int, and slots 0 to 2
		/// are plain inputs.
		/// </summary>
		public byte[] PSEG_InsertNodePolyseg(byte[] commands) {
			int arg_0;
			int arg_1;
			int arg_2;
			double arg_3;
			double arg_4;
			double arg_5;
			int arg_6;
			Brimeto.SCS900.Data.ProData.GeoAPI.DPT3D lastUsed;
			int result = 0;
			IPCCommand iPCCommand = new IPCCommand((int)ProCommands.PSEG_InsertNodePolyseg, commands);
			arg_0 = iPCCommand.GetInt(0);
			arg_1 = iPCCommand.GetInt(1);
			arg_2 = iPCCommand.GetInt(2);
			arg_3 = iPCCommand.GetDouble(3);
			arg_4 = iPCCommand.GetDouble(4);
			arg_5 = iPCCommand.GetDouble(5);
			arg_6 = iPCCommand.GetInt(6);
			// The three doubles are gathered into a DPT3D because the native routine takes the
			// point as one structure by reference.
			lastUsed = default(Brimeto.SCS900.Data.ProData.GeoAPI.DPT3D);
			lastUsed.x = arg_3;
			lastUsed.y = arg_4;
			lastUsed.z = arg_5;
			result = PolySegNative.InsertNodePolyseg(arg_0, arg_1, arg_2, ref lastUsed, ref arg_6);
			// The point is split back into slots 3 to 5 so the client sees any coordinates the
			// native call changed.
			iPCCommand.SetDouble(3, lastUsed.x);
			iPCCommand.SetDouble(4, lastUsed.y);
			iPCCommand.SetDouble(5, lastUsed.z);
			iPCCommand.SetInt(6, arg_6);
			return iPCCommand.OutputToClient(result);
		}
	}
}
