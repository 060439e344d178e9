/*
 * Handles alignment requests that arrive over IPC. Each handler wraps the raw request bytes in an
 * IPCCommand tagged with its own ProCommands value and reads its parameters from numbered slots.
 * It passes them to the matching EngineInterop function, then stores the by-ref values and name
 * buffers back into the same slots. The engine's integer result goes to cmd.OutputToClient, and
 * the byte array that returns is the reply. Handlers share no state, but each one depends on the
 * slot order it shares with the client, so changing one Get or Set index means changing the
 * client's packing too.
 */
using System;
using System.Text;

namespace ProDataIPC
{
	public partial class ProDataServerModel
	{
        #region Layout Menu Functions
        /// <summary>
        /// Reads fourteen slots: 0–2 are doubles, 3–10 are ints, 11 is a string, and 12–13 are
        /// ints. Only user_index and plus24 are passed by ref, so they are the only slots written
        /// back; the other twelve are inputs only.
        /// </summary>
        public byte[] TM_InsertPointPolyseg(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_InsertPointPolyseg, commands);

            double x = cmd.GetDouble(0);
            double y = cmd.GetDouble(1);
            double z = cmd.GetDouble(2);
            int lockFlag = cmd.GetInt(3);
            int code_mode = cmd.GetInt(4);
            int point_number = cmd.GetInt(5);
            int atsManFlag = cmd.GetInt(6);
            int atsValue = cmd.GetInt(7);
            int meter_source = cmd.GetInt(8);
            int attribute = cmd.GetInt(9);
            int index = cmd.GetInt(10);
            String feature = cmd.GetString(11);
            int user_index = cmd.GetInt(12);
            int plus24 = cmd.GetInt(13);

            // The argument order lines up one-to-one with the slot order, so adding a parameter
            // means changing both the Get index and this argument position.
            int res = EngineInterop.InsertPolysegPointText(x, y, z, lockFlag, code_mode, point_number, atsManFlag, atsValue, meter_source, attribute, index, feature, ref user_index, ref plus24);

            // These Set calls come before OutputToClient so the updated slots are in place when
            // the reply is built.
            cmd.SetInt(12, user_index);
            cmd.SetInt(13, plus24);
            return cmd.OutputToClient(res);
        }

        /// <summary>
        /// The name array from slot 0 is passed by reference, so the engine can change its
        /// contents, and it is stored back into slot 0 along with the by-ref user_index in slot 1.
        /// </summary>
        public byte[] TM_GetHalIndex(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_GetHalIndex, commands);

            byte[] hal_name = cmd.GetByteArray(0);
            int user_index = cmd.GetInt(1);
            int res = EngineInterop.TM_GetHalIndex(hal_name, ref user_index);

            cmd.SetByteArray(0, hal_name);
            cmd.SetInt(1, user_index);
            return cmd.OutputToClient(res);
        }

        /// <summary>
        /// Only hal_index in slot 0 is a pure input. start_station, control_flag, control_mask and
        /// polyseg go in by ref and return in slots 1–4.
        /// </summary>
        public byte[] TM_GetHal(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_GetHal, commands);

            int hal_index = cmd.GetInt(0);
            double start_station = cmd.GetDouble(1);
            int control_flag = cmd.GetInt(2);
            int control_mask = cmd.GetInt(3);
            int polyseg = cmd.GetInt(4);
            byte[] hal_name = cmd.GetByteArray(5);

            // hal_name is passed by value, so the engine can change its contents but cannot
            // replace it. Slot 5 therefore gets back the same array that was read from it.
            int res = EngineInterop.TM_GetHal(hal_index, ref start_station, ref control_flag, ref control_mask, ref polyseg, hal_name);
            
            cmd.SetDouble(1, start_station);
            cmd.SetInt(2, control_flag);
            cmd.SetInt(3, control_mask);
            cmd.SetInt(4, polyseg);
            cmd.SetByteArray(5, hal_name);

            return cmd.OutputToClient(res);
        }

        /// <summary>
        /// length and flag are inputs only. The name in slot 2 and the two masks in slots 3 and 4
        /// are written back after the call.
        /// </summary>
        public byte[] TM_SaveHal(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_SaveHal, commands);
    
            double length = cmd.GetDouble(0);
            int flag = cmd.GetInt(1);
            byte[] hal_name = cmd.GetByteArray(2);
            int flag_mask = cmd.GetInt(3);
            int flag_mask2 = cmd.GetInt(4);

            int res = EngineInterop.TM_SaveHal(length, flag, hal_name, ref flag_mask, ref flag_mask2);

            cmd.SetByteArray(2, hal_name);
            cmd.SetInt(3, flag_mask);
            cmd.SetInt(4, flag_mask2);

            return cmd.OutputToClient(res);
        }

        /// <summary>
        /// Slots 0–2 are inputs only. The name buffer in slot 3 and control_mask in slot 4 are
        /// returned.
        /// </summary>
        public byte[] TM_EditHal(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_EditHal, commands);

            double station_value = cmd.GetDouble(0);
            int meter_source = cmd.GetInt(1);
            int hal_index = cmd.GetInt(2);
            byte[] hal_name = cmd.GetByteArray(3);
            int control_mask = cmd.GetInt(4);

            int res = EngineInterop.TM_EditHal(station_value, meter_source, hal_index, hal_name, ref control_mask);

            cmd.SetByteArray(3, hal_name);
            cmd.SetInt(4, control_mask);

            return cmd.OutputToClient(res);
        }

        /// <summary>
        /// station and pos are read from slots 2 and 3 before the call, so the client must supply
        /// those slots even though the engine's values overwrite them.
        /// </summary>
        public byte[] TM_LengthToStationHal(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_LengthToStationHal, commands);

            double length = cmd.GetDouble(0);
            int pline_rec = cmd.GetInt(1);
            double station = cmd.GetDouble(2);
            int pos = cmd.GetInt(3);

            int res = EngineInterop.TM_LengthToStationHal(length, pline_rec, ref station, ref pos);

            cmd.SetDouble(2, station);
            cmd.SetInt(3, pos);
            return cmd.OutputToClient(res);
        }

        /// <summary>
        /// length in slot 3 is the only by-ref value, so it is the only slot this handler writes
        /// back.
        /// </summary>
        public byte[] TM_StationToLengthHal(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_StationToLengthHal, commands);

            double station = cmd.GetDouble(0);
            int flag = cmd.GetInt(1);
            int hal_index = cmd.GetInt(2);
            double length = cmd.GetDouble(3);

            int res = EngineInterop.TM_StationToLengthHal(station, flag, hal_index, ref length);

            cmd.SetDouble(3, length);
            return cmd.OutputToClient(res);
        }

        /// <summary>
        /// Only x and y are read as coordinates, with no z. station, offset and location in slots
        /// 3–5 go in by ref and are returned.
        /// </summary>
        public byte[] TM_LocatePointPolysegHal(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_LocatePointPolysegHal, commands);

            double x = cmd.GetDouble(0);
            double y = cmd.GetDouble(1);
            int polyseg = cmd.GetInt(2);
            double station = cmd.GetDouble(3);
            double offset = cmd.GetDouble(4);
            int location = cmd.GetInt(5);

            int res = EngineInterop.TM_LocatePointPolysegHal(x, y, polyseg, ref station, ref offset, ref location);

            cmd.SetDouble(3, station);
            cmd.SetDouble(4, offset);
            cmd.SetInt(5, location);
            return cmd.OutputToClient(res);
        }

        /// <summary>
        /// Has the same slot layout as TM_GetHalIndex, but uses its own command id and engine call:
        /// the name buffer is in slot 0 and the by-ref user_index is in slot 1.
        /// </summary>
        public byte[] TM_GetValIndex(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_GetValIndex, commands);

            byte[] val_name = cmd.GetByteArray(0);
            int user_index = cmd.GetInt(1);

            int res = EngineInterop.TM_GetValIndex(val_name, ref user_index);

            cmd.SetByteArray(0, val_name);
            cmd.SetInt(1, user_index);
            return cmd.OutputToClient(res);
        }

        /// <summary>
        /// station_meter_source in slot 0 is input only. control_flag, control_mask and the name
        /// buffer come back in slots 1–3.
        /// </summary>
        public byte[] TM_GetVal(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_GetVal, commands);

            int station_meter_source = cmd.GetInt(0);
            int control_flag = cmd.GetInt(1);
            int control_mask = cmd.GetInt(2);
            byte[] val_name = cmd.GetByteArray(3);

            int res = EngineInterop.TM_GetVal(station_meter_source, ref control_flag, ref control_mask, val_name);
            
            cmd.SetInt(1, control_flag);
            cmd.SetInt(2, control_mask);
            cmd.SetByteArray(3, val_name);
            return cmd.OutputToClient(res);
        }

        /// <summary>
        /// Follows the TM_SaveHal pattern with an int in_val and no length. The layout shifts down
        /// one slot, so the name is in slot 1 and the masks are in slots 2–3.
        /// </summary>
        public byte[] TM_SaveVal(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_SaveVal, commands);

            int in_val = cmd.GetInt(0);
            byte[] val_name_in = cmd.GetByteArray(1);
            int flag_mask = cmd.GetInt(2);
            int flag_mask2 = cmd.GetInt(3);

            int res = EngineInterop.TM_SaveVal(in_val, val_name_in, ref flag_mask, ref flag_mask2);
            
            cmd.SetByteArray(1, val_name_in);
            cmd.SetInt(2, flag_mask);
            cmd.SetInt(3, flag_mask2);
            return cmd.OutputToClient(res);
        }

        /// <summary>
        /// Same shape as TM_EditHal without the station double. The name buffer moves to slot 2 and
        /// control_mask to slot 3.
        /// </summary>
        public byte[] TM_EditVal(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_EditVal, commands);

            int station_meter_source = cmd.GetInt(0);
            int val_index = cmd.GetInt(1);
            byte[] val_name = cmd.GetByteArray(2);
            int control_mask = cmd.GetInt(3);
            
            int res = EngineInterop.TM_EditVal(station_meter_source, val_index, val_name, ref control_mask);

            cmd.SetByteArray(2, val_name);
            cmd.SetInt(3, control_mask);
            return cmd.OutputToClient(res);
        }

        /// <summary>
        /// Here user_index is the by-ref output. Each handler's user_index refers only to its own
        /// slot, so the same name does not mean the same position across handlers.
        /// </summary>
        public byte[] TM_GetNumberEquations(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_GetNumberEquations, commands);

            int index = cmd.GetInt(0);
            int user_index = cmd.GetInt(1);

            int res = EngineInterop.TM_GetNumberEquations(index, ref user_index);

            cmd.SetInt(1, user_index);
            return cmd.OutputToClient(res);
        }
       
        /// <summary>
        /// user_index is passed by value here, unlike in TM_GetNumberEquations, so slot 1 is not
        /// written back. Only slots 2–4 return engine values.
        /// </summary>
        public byte[] TM_GetStationEquation(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_GetStationEquation, commands);

            int equ_index = cmd.GetInt(0);
            int user_index = cmd.GetInt(1);
            double station_value = cmd.GetDouble(2);
            double offset_value = cmd.GetDouble(3);
            int adjoin_flag = cmd.GetInt(4);

            int res = EngineInterop.TM_GetStationEquation(equ_index, user_index, ref station_value, ref offset_value, ref adjoin_flag);

            cmd.SetDouble(2, station_value);
            cmd.SetDouble(3, offset_value);
            cmd.SetInt(4, adjoin_flag);
            return cmd.OutputToClient(res);
        }

        /// <summary>
        /// Uses fifteen slots. shape_index, shape_id and type in slots 0–2 are inputs only. The
        /// eleven by-ref values in slots 3–13 and the name buffer in slot 14 are returned, which
        /// makes twelve slots written back.
        /// </summary>
        public byte[] TM_GetShape(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_GetShape, commands);

            int shape_index = cmd.GetInt(0);
            int shape_id = cmd.GetInt(1);
            int type = cmd.GetInt(2);
            double station_value = cmd.GetDouble(3);
            int lock_flag = cmd.GetInt(4);
            int display_flag = cmd.GetInt(5);
            int code_mode = cmd.GetInt(6);
            int point_number = cmd.GetInt(7);
            int shape_type = cmd.GetInt(8);
            int flag = cmd.GetInt(9);
            int construction_status = cmd.GetInt(10);
            int process_status = cmd.GetInt(11);
            int meter_source = cmd.GetInt(12);
            int zone = cmd.GetInt(13);
            byte[] shape_name = cmd.GetByteArray(14);

            // With eleven by-ref arguments in a row, inserting a parameter in the middle shifts
            // every later Get index, Set index and argument position together.
            int res = EngineInterop.TM_GetShape(shape_index, shape_id, type, ref station_value, ref lock_flag, ref display_flag, ref code_mode, ref point_number, ref shape_type, ref flag, ref construction_status, ref process_status, ref meter_source, ref zone, shape_name);

            cmd.SetDouble(3, station_value);
            cmd.SetInt(4, lock_flag);
            cmd.SetInt(5, display_flag);
            cmd.SetInt(6, code_mode);
            cmd.SetInt(7, point_number);
            cmd.SetInt(8, shape_type);
            cmd.SetInt(9, flag);
            cmd.SetInt(10, construction_status);
            cmd.SetInt(11, process_status);
            cmd.SetInt(12, meter_source);
            cmd.SetInt(13, zone);
            cmd.SetByteArray(14, shape_name);

            return cmd.OutputToClient(res);
        }
        
        #endregion
    }
}
