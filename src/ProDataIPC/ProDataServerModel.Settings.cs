/*
 * Serves client requests for engine and project settings by unpacking each request's bytes,
 * calling the matching EngineInterop function and packing the reply. Every handler takes the same
 * path: an IPCCommand is built from a command id and the raw bytes, typed values are read from
 * numbered slots, the engine call runs, and then values passed by ref, plus any byte arrays, are
 * written back into the slots they came from before OutputToClient turns the engine's int result
 * into the returned bytes. Setter handlers write nothing back. Slot indices and types form a
 * contract with the client, so the client must pack values at exactly these positions.
 */
using System;
using System.IO.Pipes;


namespace ProDataIPC
{
	public partial class ProDataServerModel
	{
		/// <summary>
		/// Reads a double from slot 0 and ints from slots 1 to 7, passes all eight to the engine by
		/// ref, and writes each one back into the slot it came from, so the reply keeps the
		/// request's layout but holds the engine's values.
		/// </summary>
		public byte[] TM_GetCogoSettings(byte[] commands)
		{
			// The ProCommands id must match this handler; the same IPCCommand object decodes the
			// request and later builds the reply.
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_GetCogoSettings, commands);
			double Command_Input_1 = 0.0;
			int Command_Input_2 = 0;
			int Command_Input_3 = 0;
			int Command_Input_4 = 0;
			int Command_Input_5 = 0;
			int Command_Input_6 = 0;
			int Command_Input_7 = 0;
			int Command_Output_1 = 0;
			int Command_Input_81 = 0;
			Command_Input_1 = ipcCommand.GetDouble(0);
			Command_Input_2 = ipcCommand.GetInt(1);
			Command_Input_3 = ipcCommand.GetInt(2);
			Command_Input_4 = ipcCommand.GetInt(3);
			Command_Input_5 = ipcCommand.GetInt(4);
			Command_Input_6 = ipcCommand.GetInt(5);
			Command_Input_7 = ipcCommand.GetInt(6);
			Command_Input_81 = ipcCommand.GetInt(7);
			// Because every argument is ref, whatever the client sent acts as the starting value,
			// and the engine may replace any of the eight.
			Command_Output_1 = EngineInterop.TM_GetCogoSettings(ref Command_Input_1, ref Command_Input_2, ref Command_Input_3, ref Command_Input_4, ref Command_Input_5, ref Command_Input_6, ref Command_Input_7, ref Command_Input_81);
			// Each Set must use the same index and type as the matching Get above, or the client
			// will read values from the wrong slots.
			ipcCommand.SetDouble(0, Command_Input_1);
			ipcCommand.SetInt(1, Command_Input_2);
			ipcCommand.SetInt(2, Command_Input_3);
			ipcCommand.SetInt(3, Command_Input_4);
			ipcCommand.SetInt(4, Command_Input_5);
			ipcCommand.SetInt(5, Command_Input_6);
			ipcCommand.SetInt(6, Command_Input_7);
			ipcCommand.SetInt(7, Command_Input_81);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Uses the same eight-slot layout as TM_GetCogoSettings, but the values go to the engine
		/// by value, so nothing is written back.
		/// </summary>
		public byte[] TM_SetCogoSettings(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_SetCogoSettings, commands);
			double Command_Input_1 = 0.0;
			int Command_Input_2 = 0;
			int Command_Input_3 = 0;
			int Command_Input_4 = 0;
			int Command_Input_5 = 0;
			int Command_Input_6 = 0;
			int Command_Input_7 = 0;
			int Command_Input_8 = 0;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetDouble(0);
			Command_Input_2 = ipcCommand.GetInt(1);
			Command_Input_3 = ipcCommand.GetInt(2);
			Command_Input_4 = ipcCommand.GetInt(3);
			Command_Input_5 = ipcCommand.GetInt(4);
			Command_Input_6 = ipcCommand.GetInt(5);
			Command_Input_7 = ipcCommand.GetInt(6);
			Command_Input_8 = ipcCommand.GetInt(7);
			// Only the engine's int result reaches OutputToClient; the slots are not updated.
			Command_Output_1 = EngineInterop.TM_SetCogoSettings(Command_Input_1, Command_Input_2, Command_Input_3, Command_Input_4, Command_Input_5, Command_Input_6, Command_Input_7, Command_Input_8);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Slot 0 holds a byte array and slot 1 an int; only the array is written back, because the
		/// int is passed by value.
		/// </summary>
		public byte[] TM_AddIntProjVar(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_AddIntProjVar, commands);
			byte[] Command_Input_1 = null;
			int Command_Input_2 = 0;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetByteArray(0);
			Command_Input_2 = ipcCommand.GetInt(1);
			Command_Output_1 = EngineInterop.TM_AddIntProjVar(Command_Input_1, Command_Input_2);
			// Putting the array back into slot 0 makes the reply carry its contents as they stand
			// after the engine call.
			ipcCommand.SetByteArray(0, Command_Input_1);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Byte arrays sit at slots 0 and 2 with an int between them at slot 1; both arrays are
		/// echoed after the call and the int is not.
		/// </summary>
		public byte[] TM_AddStringProjVar(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_AddStringProjVar, commands);
			byte[] Command_Input_1 = null;
			int Command_Input_2 = 0;
			byte[] Command_Input_3 = null;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetByteArray(0);
			Command_Input_2 = ipcCommand.GetInt(1);
			Command_Input_3 = ipcCommand.GetByteArray(2);
			Command_Output_1 = EngineInterop.TM_AddStringProjVar(Command_Input_1, Command_Input_2, Command_Input_3);
			ipcCommand.SetByteArray(0, Command_Input_1);
			ipcCommand.SetByteArray(2, Command_Input_3);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// The byte array at slot 0 goes in as is, while the ints at slots 1 and 2 go by ref; all
		/// three slots are rewritten for the reply.
		/// </summary>
		public byte[] TM_GetIntProjVar(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_GetIntProjVar, commands);
			byte[] Command_Input_1 = null;
			int Command_Input_2 = 0;
			int Command_Input_3 = 0;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetByteArray(0);
			Command_Input_2 = ipcCommand.GetInt(1);
			Command_Input_3 = ipcCommand.GetInt(2);
			Command_Output_1 = EngineInterop.TM_GetIntProjVar(Command_Input_1, ref Command_Input_2, ref Command_Input_3);
			ipcCommand.SetByteArray(0, Command_Input_1);
			ipcCommand.SetInt(1, Command_Input_2);
			ipcCommand.SetInt(2, Command_Input_3);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Slot 1 goes in by value and is the only slot not written back; slot 2 is passed by ref,
		/// and the arrays at slots 0 and 3 are echoed after the call.
		/// </summary>
		public byte[] TM_GetStringProjVar(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_GetStringProjVar, commands);
			byte[] Command_Input_1 = null;
			int Command_Input_2 = 0;
			int Command_Input_3 = 0;
			byte[] Command_Input_4 = null;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetByteArray(0);
			Command_Input_2 = ipcCommand.GetInt(1);
			Command_Input_3 = ipcCommand.GetInt(2);
			// Unlike TM_TmlGetString, the buffer here comes from the request, so its size is
			// whatever the client sent.
			Command_Input_4 = ipcCommand.GetByteArray(3);
			Command_Output_1 = EngineInterop.TM_GetStringProjVar(Command_Input_1, Command_Input_2, ref Command_Input_3, Command_Input_4);
			ipcCommand.SetByteArray(0, Command_Input_1);
			ipcCommand.SetInt(2, Command_Input_3);
			ipcCommand.SetByteArray(3, Command_Input_4);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Slot 0 goes in by value and slot 1 by ref, so only slot 1 changes in the reply.
		/// </summary>
		public byte[] TM_TmlGetInt(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_TmlGetInt, commands);
			int Command_Input_1 = 0;
			int Command_Input_2 = 0;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetInt(0);
			Command_Input_2 = ipcCommand.GetInt(1);
			Command_Output_1 = EngineInterop.TM_TmlGetInt(Command_Input_1, ref Command_Input_2);
			ipcCommand.SetInt(1, Command_Input_2);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Same shape as TM_TmlGetInt, except that slot 1 is a double.
		/// </summary>
		public byte[] TM_TmlGetDbl(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_TmlGetDbl, commands);
			int Command_Input_1 = 0;
			double Command_Input_2 = 0;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetInt(0);
			Command_Input_2 = ipcCommand.GetDouble(1);
			Command_Output_1 = EngineInterop.TM_TmlGetDbl(Command_Input_1, ref Command_Input_2);
			ipcCommand.SetDouble(1, Command_Input_2);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Takes an int at slot 0 by value and four doubles at slots 1 to 4 by ref; all four
		/// doubles are written back in order.
		/// </summary>
		public byte[] TM_TmlGet4Dbl(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_TmlGet4Dbl, commands);
			int Command_Input_1 = 0;
			double Command_Input_2 = 0;
			double Command_Input_3 = 0;
			double Command_Input_4 = 0;
			double Command_Input_5 = 0;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetInt(0);
			Command_Input_2 = ipcCommand.GetDouble(1);
			Command_Input_3 = ipcCommand.GetDouble(2);
			Command_Input_4 = ipcCommand.GetDouble(3);
			Command_Input_5 = ipcCommand.GetDouble(4);
			Command_Output_1 = EngineInterop.TM_TmlGet4Dbl(Command_Input_1, ref Command_Input_2, ref Command_Input_3, ref Command_Input_4, ref Command_Input_5);
			ipcCommand.SetDouble(1, Command_Input_2);
			ipcCommand.SetDouble(2, Command_Input_3);
			ipcCommand.SetDouble(3, Command_Input_4);
			ipcCommand.SetDouble(4, Command_Input_5);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Slot 1 gives the buffer length. The buffer is created here rather than read from the
		/// request, so whatever the client put in slot 2 is ignored, and slot 2 is only filled in
		/// the reply.
		/// </summary>
		public byte[] TM_TmlGetString(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_TmlGetString, commands);
			int Command_Input_1 = 0;
			int Command_Input_2 = 0;
			byte[] Command_Input_3 = null;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetInt(0);
			Command_Input_2 = ipcCommand.GetInt(1);
			// A negative length would make the array allocation throw, so it is clamped to 0. For
			// example, -5 gives an empty array and 64 gives 64 zero bytes. The engine still
			// receives the unclamped value from slot 1.
			Command_Input_3 = new byte[Math.Max(Command_Input_2, 0)];
			Command_Output_1 = EngineInterop.TM_TmlGetString(Command_Input_1, Command_Input_2, Command_Input_3);
			// Slot 2 carries the filled buffer back; slots 0 and 1 are left as they were in the
			// request.
			ipcCommand.SetByteArray(2, Command_Input_3);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Takes an int at slot 0 by value and three doubles at slots 1 to 3 by ref; the three
		/// doubles are written back.
		/// </summary>
		public byte[] TM_TmlGetXYZ(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_TmlGetXYZ, commands);
			int Command_Input_1 = 0;
			double Command_Input_2 = 0;
			double Command_Input_3 = 0;
			double Command_Input_4 = 0;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetInt(0);
			Command_Input_2 = ipcCommand.GetDouble(1);
			Command_Input_3 = ipcCommand.GetDouble(2);
			Command_Input_4 = ipcCommand.GetDouble(3);
			Command_Output_1 = EngineInterop.TM_TmlGetXYZ(Command_Input_1, ref Command_Input_2, ref Command_Input_3, ref Command_Input_4);
			ipcCommand.SetDouble(1, Command_Input_2);
			ipcCommand.SetDouble(2, Command_Input_3);
			ipcCommand.SetDouble(3, Command_Input_4);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Both ints go in by value, so the reply carries only the engine's result.
		/// </summary>
		public byte[] TM_TmlPutInt(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_TmlPutInt, commands);
			int Command_Input_1 = 0;
			int Command_Input_2 = 0;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetInt(0);
			Command_Input_2 = ipcCommand.GetInt(1);
			Command_Output_1 = EngineInterop.TM_TmlPutInt(Command_Input_1, Command_Input_2);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Takes an int at slot 0 and a double at slot 1, both by value; nothing is written back.
		/// </summary>
		public byte[] TM_TmlPutDbl(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_TmlPutDbl, commands);
			int Command_Input_1 = 0;
			double Command_Input_2 = 0;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetInt(0);
			Command_Input_2 = ipcCommand.GetDouble(1);
			Command_Output_1 = EngineInterop.TM_TmlPutDbl(Command_Input_1, Command_Input_2);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Mirrors the layout of TM_TmlGet4Dbl, but all five values go by value and no slot is
		/// updated.
		/// </summary>
		public byte[] TM_TmlPut4Dbl(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_TmlPut4Dbl, commands);
			int Command_Input_1 = 0;
			double Command_Input_2 = 0;
			double Command_Input_3 = 0;
			double Command_Input_4 = 0;
			double Command_Input_5 = 0;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetInt(0);
			Command_Input_2 = ipcCommand.GetDouble(1);
			Command_Input_3 = ipcCommand.GetDouble(2);
			Command_Input_4 = ipcCommand.GetDouble(3);
			Command_Input_5 = ipcCommand.GetDouble(4);
			Command_Output_1 = EngineInterop.TM_TmlPut4Dbl(Command_Input_1, Command_Input_2, Command_Input_3, Command_Input_4, Command_Input_5);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Unlike the other Put handlers, this one puts its byte array at slot 2 back into the
		/// reply after the call; slots 0 and 1 go by value and are not rewritten.
		/// </summary>
		public byte[] TM_TmlPutString(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_TmlPutString, commands);
			int Command_Input_1 = 0;
			int Command_Input_2 = 0;
			byte[] Command_Input_3 = null;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetInt(0);
			Command_Input_2 = ipcCommand.GetInt(1);
			Command_Input_3 = ipcCommand.GetByteArray(2);
			Command_Output_1 = EngineInterop.TM_TmlPutString(Command_Input_1, Command_Input_2, Command_Input_3);
			ipcCommand.SetByteArray(2, Command_Input_3);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Mirrors the layout of TM_TmlGetXYZ, with all four values passed by value and nothing
		/// echoed.
		/// </summary>
		public byte[] TM_TmlPutXYZ(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_TmlPutXYZ, commands);
			int Command_Input_1 = 0;
			double Command_Input_2 = 0;
			double Command_Input_3 = 0;
			double Command_Input_4 = 0;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetInt(0);
			Command_Input_2 = ipcCommand.GetDouble(1);
			Command_Input_3 = ipcCommand.GetDouble(2);
			Command_Input_4 = ipcCommand.GetDouble(3);
			Command_Output_1 = EngineInterop.TM_TmlPutXYZ(Command_Input_1, Command_Input_2, Command_Input_3, Command_Input_4);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// All three slots are ints passed by ref with no by-value argument, so the client's values
		/// are the starting values and all three come back from the engine.
		/// </summary>
		public byte[] TM_GetMaxObjects(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_GetMaxObjects, commands);
			int Command_Input_1 = 0;
			int Command_Input_2 = 0;
			int Command_Input_3 = 0;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetInt(0);
			Command_Input_2 = ipcCommand.GetInt(1);
			Command_Input_3 = ipcCommand.GetInt(2);
			Command_Output_1 = EngineInterop.TM_GetMaxObjects(ref Command_Input_1, ref Command_Input_2, ref Command_Input_3);
			ipcCommand.SetInt(0, Command_Input_1);
			ipcCommand.SetInt(1, Command_Input_2);
			ipcCommand.SetInt(2, Command_Input_3);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Reads four ints from slots 0 to 3, one more than TM_GetMaxObjects returns, and passes
		/// them by value with no write-back.
		/// </summary>
		public byte[] TM_SetMaxObjects(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_SetMaxObjects, commands);
			int Command_Input_1 = 0;
			int Command_Input_2 = 0;
			int Command_Input_3 = 0;
			int Command_Input_4 = 0;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetInt(0);
			Command_Input_2 = ipcCommand.GetInt(1);
			Command_Input_3 = ipcCommand.GetInt(2);
			Command_Input_4 = ipcCommand.GetInt(3);
			Command_Output_1 = EngineInterop.TM_SetMaxObjects(Command_Input_1, Command_Input_2, Command_Input_3, Command_Input_4);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// The int at slot 0 goes by value, and the doubles at slots 1 to 3 go by ref and are
		/// written back after the call.
		/// </summary>
		public byte[] TM_GetConversionFactors(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_GetConversionFactors, commands);
			int Command_Input_1 = 0;
			double Command_Input_2 = 0.0;
			double Command_Input_3 = 0.0;
			double Command_Input_4 = 0.0;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetInt(0);
			Command_Input_2 = ipcCommand.GetDouble(1);
			Command_Input_3 = ipcCommand.GetDouble(2);
			Command_Input_4 = ipcCommand.GetDouble(3);
			Command_Output_1 = EngineInterop.TM_GetConversionFactors(Command_Input_1, ref Command_Input_2, ref Command_Input_3, ref Command_Input_4);
			ipcCommand.SetDouble(1, Command_Input_2);
			ipcCommand.SetDouble(2, Command_Input_3);
			ipcCommand.SetDouble(3, Command_Input_4);
			return ipcCommand.OutputToClient(Command_Output_1);
		}

		/// <summary>
		/// Uses the same slot layout as TM_GetConversionFactors, but passes everything by value, so
		/// the reply holds only the engine's result.
		/// </summary>
		public byte[] TM_SetConversionFactors(byte[] commands)
		{
			IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_SetConversionFactors, commands);
			int Command_Input_1 = 0;
			double Command_Input_2 = 0.0;
			double Command_Input_3 = 0.0;
			double Command_Input_4 = 0.0;
			int Command_Output_1 = 0;
			Command_Input_1 = ipcCommand.GetInt(0);
			Command_Input_2 = ipcCommand.GetDouble(1);
			Command_Input_3 = ipcCommand.GetDouble(2);
			Command_Input_4 = ipcCommand.GetDouble(3);
			Command_Output_1 = EngineInterop.TM_SetConversionFactors(Command_Input_1, Command_Input_2, Command_Input_3, Command_Input_4);
			return ipcCommand.OutputToClient(Command_Output_1);
		}
	}
}
