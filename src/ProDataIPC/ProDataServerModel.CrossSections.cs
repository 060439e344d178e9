/*
 * Handlers for cross-section, shape and road requests, all built the same way: wrap the client's
 * request bytes in an IPCCommand tagged with the matching ProCommands value, read arguments by
 * slot index, call the native EngineInterop function of the same name, then return OutputToClient
 * with the engine's int result. Where the engine takes arguments by ref, the handler seeds them
 * from the client's slots and writes the engine's values back to those same indices before
 * replying. Slot numbers and value types (int, double, byte array) must match what the client
 * packed for that command, because the reader and writer share nothing but position.
 */
using System;
using System.Runtime.InteropServices;

namespace ProDataIPC
{
    public partial class ProDataServerModel
    {
        /// <summary>
        /// Slots 0 and 1 are inputs only, while slots 2 through 16 travel both ways; slot 2 is read
        /// as a double and slot 16 as a byte array, so a client packing an int at slot 2 would be
        /// decoded wrongly.
        /// </summary>
        public byte[] TM_GetShapeHeader(byte[] commands)
        {
            IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_GetShapeHeader, commands);
            int shapeHandle = ipcCommand.GetInt(0);
            int shapeNo = ipcCommand.GetInt(1);
            double slope = ipcCommand.GetDouble(2);
            int point1 = ipcCommand.GetInt(3);
            int numPoints = ipcCommand.GetInt(4);
            int shapeType = ipcCommand.GetInt(5);
            int leftExcess = ipcCommand.GetInt(6);
            int rightExcess = ipcCommand.GetInt(7);
            int actualSide = ipcCommand.GetInt(8);
            int flag = ipcCommand.GetInt(9);
            int leftWidth = ipcCommand.GetInt(10);
            int rightWidth = ipcCommand.GetInt(11);
            int leftWidthSys = ipcCommand.GetInt(12);
            int rightWidthSys = ipcCommand.GetInt(13);
            int pointCount = ipcCommand.GetInt(14);
            int plRowNo = ipcCommand.GetInt(15);
            byte[] polyName = ipcCommand.GetByteArray(16);

            // The ref arguments follow the native signature's order, and polyName is passed as the
            // array itself, so whatever the engine writes into it is what gets sent back at slot
            // 16.
            int answer = EngineInterop.TM_GetShapeHeader(shapeHandle, shapeNo, ref slope, ref point1, ref numPoints, ref shapeType, ref leftExcess, ref rightExcess, ref actualSide, ref flag, ref leftWidth, ref rightWidth, ref leftWidthSys, ref rightWidthSys, ref pointCount, ref plRowNo, polyName);

            // Each write-back uses the same index its value was read from; shifting any index here
            // would hand the client a value in a slot it reads as something else.
            ipcCommand.SetDouble(2, slope);
            ipcCommand.SetInt(3, point1);
            ipcCommand.SetInt(4, numPoints);
            ipcCommand.SetInt(5, shapeType);
            ipcCommand.SetInt(6, leftExcess);
            ipcCommand.SetInt(7, rightExcess);
            ipcCommand.SetInt(8, actualSide);
            ipcCommand.SetInt(9, flag);
            ipcCommand.SetInt(10, leftWidth);
            ipcCommand.SetInt(11, rightWidth);
            ipcCommand.SetInt(12, leftWidthSys);
            ipcCommand.SetInt(13, rightWidthSys);
            ipcCommand.SetInt(14, pointCount);
            ipcCommand.SetInt(15, plRowNo);
            ipcCommand.SetByteArray(16, polyName);
            // The engine's return code travels with the reply apart from the slots, so the client
            // can tell failure from success even when the output slots still hold their seeded
            // values.
            return ipcCommand.OutputToClient(answer);
        }

        /// <summary>
        /// Takes two int inputs and returns only the engine's result code; no slot is rewritten.
        /// </summary>
        public byte[] TM_SetCurrPoly(byte[] commands)
        {
            IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_SetCurrPoly, commands);
            int id = ipcCommand.GetInt(0);
            int rowNoList = ipcCommand.GetInt(1);
            int answer = EngineInterop.TM_SetCurrPoly(id, rowNoList);
            return ipcCommand.OutputToClient(answer);
        }

        /// <summary>
        /// Slots 0 to 2 are inputs, and slots 3 to 7 are seeded from the request and then replaced
        /// with the engine's values, in the mixed double and int layout read below.
        /// </summary>
        public byte[] TM_FindXsection(byte[] commands)
        {
            IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_FindXsection, commands);
            double station = ipcCommand.GetDouble(0);
            int pointListRowNo = ipcCommand.GetInt(1);
            int mode = ipcCommand.GetInt(2);
            double foundStation = ipcCommand.GetDouble(3);
            double stationLocation = ipcCommand.GetDouble(4);
            int roadway = ipcCommand.GetInt(5);
            int rightWidthSys = ipcCommand.GetInt(6);
            int found = ipcCommand.GetInt(7);

            int answer = EngineInterop.TM_FindXsection(station, pointListRowNo, mode, ref foundStation, ref stationLocation, ref roadway, ref rightWidthSys, ref found);

            ipcCommand.SetDouble(3, foundStation);
            ipcCommand.SetDouble(4, stationLocation);
            ipcCommand.SetInt(5, roadway);
            ipcCommand.SetInt(6, rightWidthSys);
            ipcCommand.SetInt(7, found);
            return ipcCommand.OutputToClient(answer);
        }

        /// <summary>
        /// Slots 0 to 4 are inputs and slots 5 to 20 go both ways; here slots 7 and 8 are doubles,
        /// unlike the similarly named int values in TM_GetShapeHeader, so each command keeps its
        /// own slot typing.
        /// </summary>
        public byte[] TM_GetXDesign(byte[] commands)
        {
            IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_GetXDesign, commands);
            double station = ipcCommand.GetDouble(0);
            int xsection = ipcCommand.GetInt(1);
            int roadway = ipcCommand.GetInt(2);
            int batter = ipcCommand.GetInt(3);
            int numPoints = ipcCommand.GetInt(4);
            double x = ipcCommand.GetDouble(5);
            double y = ipcCommand.GetDouble(6);
            double leftWidthSys = ipcCommand.GetDouble(7);
            double rightWidthSys = ipcCommand.GetDouble(8);
            int leftExcess = ipcCommand.GetInt(9);
            int rightExcess = ipcCommand.GetInt(10);
            int actualSide = ipcCommand.GetInt(11);
            int actualSideSys = ipcCommand.GetInt(12);
            int leftWidthCo = ipcCommand.GetInt(13);
            int rightWidthCo = ipcCommand.GetInt(14);
            int leftWidthSysCo = ipcCommand.GetInt(15);
            int rightWidthSysCo = ipcCommand.GetInt(16);
            int dwl = ipcCommand.GetInt(17);
            int polyseg = ipcCommand.GetInt(18);
            int elr = ipcCommand.GetInt(19);
            int err = ipcCommand.GetInt(20);
            // Reserves unmanaged memory for 25 ints, which is 100 bytes with 4-byte ints, and
            // passes it to the engine as dpts; nothing in that buffer is copied back into the
            // reply.
            IntPtr dpts = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)) * 25);

            int answer = EngineInterop.TM_GetXDesign(station, xsection, roadway, batter, numPoints, ref x, ref y, ref leftWidthSys, ref rightWidthSys, ref leftExcess, ref rightExcess, ref actualSide, ref actualSideSys, ref leftWidthCo, ref rightWidthCo, ref leftWidthSysCo, ref rightWidthSysCo, ref dwl, ref polyseg, ref elr, ref err, dpts);
            // The buffer is released as soon as the engine returns, so dpts must not be touched
            // anywhere after this line.
            Marshal.FreeHGlobal(dpts);

            ipcCommand.SetDouble(5, x);
            ipcCommand.SetDouble(6, y);
            ipcCommand.SetDouble(7, leftWidthSys);
            ipcCommand.SetDouble(8, rightWidthSys);
            ipcCommand.SetInt(9, leftExcess);
            ipcCommand.SetInt(10, rightExcess);
            ipcCommand.SetInt(11, actualSide);
            ipcCommand.SetInt(12, actualSideSys);
            ipcCommand.SetInt(13, leftWidthCo);
            ipcCommand.SetInt(14, rightWidthCo);
            ipcCommand.SetInt(15, leftWidthSysCo);
            ipcCommand.SetInt(16, rightWidthSysCo);
            ipcCommand.SetInt(17, dwl);
            ipcCommand.SetInt(18, polyseg);
            ipcCommand.SetInt(19, elr);
            ipcCommand.SetInt(20, err);
            // Slots 0 to 4 were never passed by ref, so the reply's only new values are in slots 5
            // to 20.
            return ipcCommand.OutputToClient(answer);
        }

        /// <summary>
        /// Four inputs only; the result code is the sole output.
        /// </summary>
        public byte[] TM_DeleteXsection(byte[] commands)
        {
            IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_DeleteXsection, commands);
            double station = ipcCommand.GetDouble(0);
            int pointListRowNo = ipcCommand.GetInt(1);
            int index = ipcCommand.GetInt(2);
            int option = ipcCommand.GetInt(3);
            int answer = EngineInterop.TM_DeleteXsection(station, pointListRowNo, index, option);
            return ipcCommand.OutputToClient(answer);
        }

        /// <summary>
        /// One slot both ways: the client's value seeds pointListRowNo, and whatever the engine
        /// leaves there replaces slot 0.
        /// </summary>
        public byte[] TM_NumberXsections(byte[] commands)
        {
            IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_NumberXsections, commands);
            int pointListRowNo = ipcCommand.GetInt(0);
            int answer = EngineInterop.TM_NumberXsections(ref pointListRowNo);
            ipcCommand.SetInt(0, pointListRowNo);
            return ipcCommand.OutputToClient(answer);
        }

        /// <summary>
        /// Slots 0 and 1 are inputs; slot 2 is seeded by the client and overwritten with the
        /// engine's xSectionLine.
        /// </summary>
        public byte[] TM_OpenXsections(byte[] commands)
        {
            IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_OpenXsections, commands);
            int index = ipcCommand.GetInt(0);
            int pointListRowNo = ipcCommand.GetInt(1);
            int xSectionLine = ipcCommand.GetInt(2);
            int answer = EngineInterop.TM_OpenXsections(index, pointListRowNo, ref xSectionLine);
            ipcCommand.SetInt(2, xSectionLine);
            return ipcCommand.OutputToClient(answer);
        }

        /// <summary>
        /// No slots are read; the request bytes are still wrapped so the reply is framed for this
        /// command.
        /// </summary>
        public byte[] TM_CloseXsections(byte[] commands)
        {
            IPCCommand command = new IPCCommand((int)ProCommands.TM_CloseXsections, commands);
            int answer = EngineInterop.TM_CloseXsections();
            return command.OutputToClient(answer);
        }

        /// <summary>
        /// Slots 0 to 2 are inputs, and slots 3 to 8 are ints seeded from the request and replaced
        /// with the engine's outputs.
        /// </summary>
        public byte[] TM_GetSitIndexXdesign(byte[] commands)
        {
            IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_GetSitIndexXdesign, commands);
            int xsection = ipcCommand.GetInt(0);
            int polyseg = ipcCommand.GetInt(1);
            int node = ipcCommand.GetInt(2);
            int roadway = ipcCommand.GetInt(3);
            int template = ipcCommand.GetInt(4);
            int section = ipcCommand.GetInt(5);
            int element = ipcCommand.GetInt(6);
            int actualSide = ipcCommand.GetInt(7);
            int shapeIndex = ipcCommand.GetInt(8);

            int answer = EngineInterop.TM_GetSitIndexXdesign(xsection, polyseg, node, ref roadway, ref template, ref section, ref element, ref actualSide, ref shapeIndex);

            ipcCommand.SetInt(3, roadway);
            ipcCommand.SetInt(4, template);
            ipcCommand.SetInt(5, section);
            ipcCommand.SetInt(6, element);
            ipcCommand.SetInt(7, actualSide);
            ipcCommand.SetInt(8, shapeIndex);
            return ipcCommand.OutputToClient(answer);
        }

        /// <summary>
        /// Slot 0 is both input and output: the client's index goes in by ref and the engine's
        /// value replaces it.
        /// </summary>
        public byte[] TM_InitXsection(byte[] commands)
        {
            IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_InitXsection, commands);
            int index = ipcCommand.GetInt(0);
            int answer = EngineInterop.TM_InitXsection(ref index);
            ipcCommand.SetInt(0, index);
            return ipcCommand.OutputToClient(answer);
        }

        /// <summary>
        /// Three int inputs passed by value; only the result code comes back.
        /// </summary>
        public byte[] TM_SetCurrXsection(byte[] commands)
        {
            IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_SetCurrXsection, commands);
            int index = ipcCommand.GetInt(0);
            int pointListRowNo = ipcCommand.GetInt(1);
            int option = ipcCommand.GetInt(2);
            int answer = EngineInterop.TM_SetCurrXsection(index, pointListRowNo, option);
            return ipcCommand.OutputToClient(answer);
        }

        /// <summary>
        /// Sends the single index from slot 0 to the engine and returns just the result code.
        /// </summary>
        public byte[] TM_FreeXsection(byte[] commands)
        {
            IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_FreeXsection, commands);
            int index = ipcCommand.GetInt(0);
            int answer = EngineInterop.TM_FreeXsection(index);
            return ipcCommand.OutputToClient(answer);
        }

        /// <summary>
        /// Slots 0 to 3 are inputs, with slot 0 read as a double; slot 4 is a double and slot 5 an
        /// int, and both come back holding the engine's values.
        /// </summary>
        public byte[] TM_LocateStationRoadway(byte[] commands)
        {
            IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_LocateStationRoadway, commands);
            double station = ipcCommand.GetDouble(0);
            int roadway = ipcCommand.GetInt(1);
            int template = ipcCommand.GetInt(2);
            int templateHandle = ipcCommand.GetInt(3);
            double offset = ipcCommand.GetDouble(4);
            int pIndex = ipcCommand.GetInt(5);

            int answer = EngineInterop.TM_LocateStationRoadway(station, roadway, template, templateHandle, ref offset, ref pIndex);

            ipcCommand.SetDouble(4, offset);
            ipcCommand.SetInt(5, pIndex);
            return ipcCommand.OutputToClient(answer);
        }

        /// <summary>
        /// Same one-slot round trip as TM_NumberXsections: slot 0 seeds the ref argument and
        /// receives the engine's value.
        /// </summary>
        public byte[] TM_GetNumberRoad(byte[] commands)
        {
            IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_GetNumberRoad, commands);
            int pointListRowNo = ipcCommand.GetInt(0);
            int answer = EngineInterop.TM_GetNumberRoad(ref pointListRowNo);
            ipcCommand.SetInt(0, pointListRowNo);
            return ipcCommand.OutputToClient(answer);
        }

        /// <summary>
        /// Slot 0 is input only; the two byte arrays at slots 1 and 2 are handed to the engine as
        /// they are and put back afterward, and ints 3 to 7 are ref outputs.
        /// </summary>
        public byte[] TM_GetRoad(byte[] commands)
        {
            IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_GetRoad, commands);
            int pointListRowNo = ipcCommand.GetInt(0);
            byte[] designName = ipcCommand.GetByteArray(1);
            byte[] type = ipcCommand.GetByteArray(2);
            int startChainage = ipcCommand.GetInt(3);
            int endChainage = ipcCommand.GetInt(4);
            int numPoints = ipcCommand.GetInt(5);
            int numXsections = ipcCommand.GetInt(6);
            int flags = ipcCommand.GetInt(7);

            // designName and type are passed without ref, so any engine output for them must come
            // through the arrays' own contents, which is why they are written back below.
            int answer = EngineInterop.TM_GetRoad(pointListRowNo, designName, type, ref startChainage, ref endChainage, ref numPoints, ref numXsections, ref flags);

            ipcCommand.SetByteArray(1, designName);
            ipcCommand.SetByteArray(2, type);
            ipcCommand.SetInt(3, startChainage);
            ipcCommand.SetInt(4, endChainage);
            ipcCommand.SetInt(5, numPoints);
            ipcCommand.SetInt(6, numXsections);
            ipcCommand.SetInt(7, flags);
            return ipcCommand.OutputToClient(answer);
        }

        /// <summary>
        /// The two byte arrays come first here, at slots 0 and 1, so the layout differs from
        /// TM_GetRoad even though the names match.
        /// </summary>
        public byte[] TM_SaveRoad(byte[] commands)
        {
            IPCCommand ipcCommand = new IPCCommand((int)ProCommands.TM_SaveRoad, commands);
            byte[] designName = ipcCommand.GetByteArray(0);
            byte[] type = ipcCommand.GetByteArray(1);
            int pointListRowNo = ipcCommand.GetInt(2);
            int startChainage = ipcCommand.GetInt(3);
            int endChainage = ipcCommand.GetInt(4);

            int answer = EngineInterop.TM_SaveRoad(designName, type, pointListRowNo, ref startChainage, ref endChainage);

            // Index 2 is left out of the write-back because pointListRowNo is passed by value, so
            // the engine cannot change it.
            ipcCommand.SetByteArray(0, designName);
            ipcCommand.SetByteArray(1, type);
            ipcCommand.SetInt(3, startChainage);
            ipcCommand.SetInt(4, endChainage);
            return ipcCommand.OutputToClient(answer);
        }
    }
}
