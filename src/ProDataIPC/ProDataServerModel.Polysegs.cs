/*
 * Implements the polyline-segment and grade handlers of ProDataServerModel, each of which turns
 * one serialized client request into one call on EngineInterop. Every handler follows the same
 * sequence: it wraps the incoming bytes in an IPCCommand tagged with its ProCommands value, reads
 * the arguments by slot index, and calls the engine with the output arguments passed by ref. It
 * then writes those outputs back into the same slots and returns the bytes produced by
 * OutputToClient with the engine's result code. Slot indices and types form the wire contract with
 * the client, so they must stay in step with the client's layout and the EngineInterop signatures.
 */
using Brimeto.SCS900.Data.ProData;

namespace ProDataIPC
{
    public partial class ProDataServerModel
    {
        /// <summary>
        /// Slots 0 and 1 (alignment handle and station) are inputs only. Slots 2 to 4 (lane, pivot
        /// horizontal offset, reference height) are in/out: the client's values are the engine's
        /// starting values, and whatever the engine leaves in them is written back to the same
        /// slots.
        /// </summary>
        public byte[] TM_ComputeGradeVal(byte[] commands)
        {
            int AlignmentHandle; double dStation; int DesignLane, iResultCode; double dPivHorizOffset, dRefHeight;

            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_ComputeGradeVal, commands);

            AlignmentHandle = cmd.GetInt(0);
            dStation = cmd.GetDouble(1);
            DesignLane = cmd.GetInt(2);
            dPivHorizOffset = cmd.GetDouble(3);
            dRefHeight = cmd.GetDouble(4);

            // The argument order must match the EngineInterop declaration exactly. Swapping two
            // doubles would still compile but would feed the engine the wrong values.
            iResultCode = EngineInterop.TM_ComputeGradeVal
                (AlignmentHandle, dStation, ref DesignLane, ref dPivHorizOffset, ref dRefHeight);

            // These writes run whatever the result code is, so on failure the reply still carries
            // whatever the engine left in the ref variables. The client must check the code before
            // using them.
            cmd.SetInt(2, DesignLane);
            cmd.SetDouble(3, dPivHorizOffset);
            cmd.SetDouble(4, dRefHeight);

            return cmd.OutputToClient(iResultCode);
        }

        /// <summary>
        /// Slot 0 is both input and output: the client's value goes in, and the handle the engine
        /// leaves in the ref variable goes back in slot 0.
        /// </summary>
        public byte[] TM_NewPolyseg(byte[] commands)
        {
            int Polyseg, iResultCode;

            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_NewPolyseg, commands);

            Polyseg = cmd.GetInt(0);

            iResultCode = EngineInterop.TM_NewPolyseg
                (ref Polyseg);

            cmd.SetInt(0, Polyseg);

            return cmd.OutputToClient(iResultCode);
        }

        /// <summary>
        /// Slots 0 to 2 (handle, ID, station) are inputs only. Slots 3 to 5 (start station, end
        /// station, computed polyseg) are in/out and are rewritten after the call.
        /// </summary>
        public byte[] TM_ComputePolysegRec(byte[] commands)
        {
            int PolysegHandle, PolysegID; double dStation, dStartStation, dEndStation; int ComputedPolyseg, iResultCode;

            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_ComputePolysegRec, commands);

            PolysegHandle = cmd.GetInt(0);
            PolysegID = cmd.GetInt(1);
            dStation = cmd.GetDouble(2);
            dStartStation = cmd.GetDouble(3);
            dEndStation = cmd.GetDouble(4);
            ComputedPolyseg = cmd.GetInt(5);

            iResultCode = EngineInterop.TM_ComputePolysegRec
                (PolysegHandle, PolysegID, dStation, ref dStartStation, ref dEndStation, ref ComputedPolyseg);

            cmd.SetDouble(3, dStartStation);
            cmd.SetDouble(4, dEndStation);
            cmd.SetInt(5, ComputedPolyseg);

            return cmd.OutputToClient(iResultCode);
        }

        /// <summary>
        /// Slots 0 and 1 are inputs; only slot 2 receives the engine's output value.
        /// </summary>
        public byte[] TM_StationPolyseg(byte[] commands)
        {
            double dStation; int PolysegID, iResultCode; double dOutValue;

            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_StationPolyseg, commands);

            dStation = cmd.GetDouble(0);
            PolysegID = cmd.GetInt(1);
            dOutValue = cmd.GetDouble(2);

            iResultCode = EngineInterop.TM_StationPolyseg
                (dStation, PolysegID, ref dOutValue);

            cmd.SetDouble(2, dOutValue);

            return cmd.OutputToClient(iResultCode);
        }

        /// <summary>
        /// The only handler here with no outputs: the ID in slot 0 is passed by value, nothing is
        /// written back, and the reply carries just the result code.
        /// </summary>
        public byte[] TM_DeletePolyseg(byte[] commands)
        {
            int PolysegID, iResultCode;

            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_DeletePolyseg, commands);

            PolysegID = cmd.GetInt(0);

            iResultCode = EngineInterop.TM_DeletePolyseg
                (PolysegID);

            return cmd.OutputToClient(iResultCode);
        }

        /// <summary>
        /// Slot 0 (source ID) and slot 1 (offset distance) are inputs; slot 2 receives the handle
        /// of the offset polyseg the engine reports.
        /// </summary>
        public byte[] TM_OffsetPolyseg(byte[] commands)
        {
            int PolysegID, OffsetPolyseg, iResultCode; double dOffset;

            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_OffsetPolyseg, commands);

            PolysegID = cmd.GetInt(0);
            dOffset = cmd.GetDouble(1);
            OffsetPolyseg = cmd.GetInt(2);

            iResultCode = EngineInterop.TM_OffsetPolyseg
                (PolysegID, dOffset, ref OffsetPolyseg);

            cmd.SetInt(2, OffsetPolyseg);

            return cmd.OutputToClient(iResultCode);
        }

        /// <summary>
        /// Slot 0 holds an int array, slot 1 a count and slot 2 a polyseg ID. The count travels
        /// separately from the array, so the client sets the two independently.
        /// </summary>
        public byte[] TM_LinearizePolyseg(byte[] commands)
        {
            int[] szArray; int iCount, iPolysegID, iResultCode;

            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_LinearizePolyseg, commands);

            szArray = cmd.GetIntArray(0);
            iCount = cmd.GetInt(1);
            iPolysegID = cmd.GetInt(2);

            // The array is passed without ref, so the engine can change its elements but cannot
            // hand back a different array; only slot 0 is written back, and the count and ID are
            // not.
            iResultCode = EngineInterop.TM_LinearizePolyseg
                (szArray, iCount, iPolysegID);

            cmd.SetIntArray(0, szArray);

            return cmd.OutputToClient(iResultCode);
        }

        /// <summary>
        /// Slots 0 to 10 are inputs only, passed by value; the record ID in slot 11 is the single
        /// in/out value.
        /// </summary>
        public byte[] TM_PolysegToRec(byte[] commands)
        {
            int iPolysegID, iPosition, iHType, iVType, iLayer, iSite, iHRep, iVRep, iHPolyseg, iVPolyseg, iPolygon, iRecordID, iResultCode;

            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_PolysegToRec, commands);

            iPolysegID = cmd.GetInt(0);
            iPosition = cmd.GetInt(1);
            iHType = cmd.GetInt(2);
            iVType = cmd.GetInt(3);
            iLayer = cmd.GetInt(4);
            iSite = cmd.GetInt(5);
            iHRep = cmd.GetInt(6);
            iVRep = cmd.GetInt(7);
            iHPolyseg = cmd.GetInt(8);
            iVPolyseg = cmd.GetInt(9);
            iPolygon = cmd.GetInt(10);
            iRecordID = cmd.GetInt(11);

            iResultCode = EngineInterop.TM_PolysegToRec
                (iPolysegID, iPosition, iHType, iVType, iLayer, iSite, iHRep, iVRep, iHPolyseg, iVPolyseg, iPolygon, ref iRecordID);

            // Only slot 11 changes in the reply; the other eleven slots are never set by this
            // handler.
            cmd.SetInt(11, iRecordID);

            return cmd.OutputToClient(iResultCode);
        }

        /// <summary>
        /// Slots 0 and 1 are inputs. Slot 2 (segment), slots 3 to 5 (point x, y, z) and slots 6 to
        /// 8 (three doubles) are in/out.
        /// </summary>
        public byte[] TM_LocateStationOnPolyseg(byte[] commands)
        {
            int iPolysegID, iSegment, iResultCode; double dStation;
            // tmPOINT3D is built with new(), which zero-fills every field, before slots 3 to 5
            // fill x, y and z.
            P3EngVcAPIContants.tmPOINT3D t3Point = new P3EngVcAPIContants.tmPOINT3D(); double d1, d2, d3;

            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_LocateStationOnPolyseg, commands);

            iPolysegID = cmd.GetInt(0);
            dStation = cmd.GetDouble(1);
            iSegment = cmd.GetInt(2);
            t3Point.x = cmd.GetDouble(3);
            t3Point.y = cmd.GetDouble(4);
            t3Point.z = cmd.GetDouble(5);
            d1 = cmd.GetDouble(6);
            d2 = cmd.GetDouble(7);
            d3 = cmd.GetDouble(8);

            // The point is passed by ref as one struct and split back into slots 3 to 5
            // afterwards, so the three coordinates keep their x, y, z order on the wire.
            iResultCode = EngineInterop.TM_LocateStationOnPolyseg
                (iPolysegID, dStation, ref iSegment, ref t3Point, ref d1, ref d2, ref d3);

            cmd.SetInt(2, iSegment);
            cmd.SetDouble(3, t3Point.x);
            cmd.SetDouble(4, t3Point.y);
            cmd.SetDouble(5, t3Point.z);
            cmd.SetDouble(6, d1);
            cmd.SetDouble(7, d2);
            cmd.SetDouble(8, d3);

            return cmd.OutputToClient(iResultCode);
        }

        /// <summary>
        /// Slot 0 is the polyseg ID; slots 1 and 2 come back as the head node and tail node
        /// handles.
        /// </summary>
        public byte[] TM_PolysegHead(byte[] commands)
        {
            int PolysegID, HeadNode, TailNode, iResultCode;

            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_PolysegHead, commands);

            PolysegID = cmd.GetInt(0);
            HeadNode = cmd.GetInt(1);
            TailNode = cmd.GetInt(2);

            iResultCode = EngineInterop.TM_PolysegHead
                (PolysegID, ref HeadNode, ref TailNode);

            cmd.SetInt(1, HeadNode);
            cmd.SetInt(2, TailNode);

            return cmd.OutputToClient(iResultCode);
        }

        /// <summary>
        /// Slot 0 (node handle) is the only input. Slots 1 to 8 are ints (type, ID, grade and speed
        /// indices, previous and next node) and slots 9 to 12 are doubles (x, y, z, station), all
        /// in/out.
        /// </summary>
        public byte[] TM_PolysegNode(byte[] commands)
        {
            int Node, NodeType, NodeID, GradeInIndex, GradeOutIndex, SpeedInIndex, SpeedOutIndex, PrevNode, NextNode, iResultCode;
            double dX, dY, dZ, dStation;

            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_PolysegNode, commands);

            Node = cmd.GetInt(0);
            NodeType = cmd.GetInt(1);
            NodeID = cmd.GetInt(2);
            GradeInIndex = cmd.GetInt(3);
            GradeOutIndex = cmd.GetInt(4);
            SpeedInIndex = cmd.GetInt(5);
            SpeedOutIndex = cmd.GetInt(6);
            PrevNode = cmd.GetInt(7);
            NextNode = cmd.GetInt(8);
            dX = cmd.GetDouble(9);
            dY = cmd.GetDouble(10);
            dZ = cmd.GetDouble(11);
            dStation = cmd.GetDouble(12);

            iResultCode = EngineInterop.TM_PolysegNode
                (Node, ref NodeType, ref NodeID, ref GradeInIndex, ref GradeOutIndex, ref SpeedInIndex, ref SpeedOutIndex, ref PrevNode, ref NextNode, ref dX, ref dY, ref dZ, ref dStation);

            // The previous and next node values returned in slots 7 and 8 can be fed back into
            // slot 0 of a later call to move through the nodes one request at a time.
            cmd.SetInt(1, NodeType);
            cmd.SetInt(2, NodeID);
            cmd.SetInt(3, GradeInIndex);
            cmd.SetInt(4, GradeOutIndex);
            cmd.SetInt(5, SpeedInIndex);
            cmd.SetInt(6, SpeedOutIndex);
            cmd.SetInt(7, PrevNode);
            cmd.SetInt(8, NextNode);
            cmd.SetDouble(9, dX);
            cmd.SetDouble(10, dY);
            cmd.SetDouble(11, dZ);
            cmd.SetDouble(12, dStation);

            return cmd.OutputToClient(iResultCode);
        }

        /// <summary>
        /// Slot 0 is the source polyseg and is not changed; slot 1 receives the handle of the copy.
        /// </summary>
        public byte[] TM_CopyPolyseg(byte[] commands)
        {
            int PolysegOrigin, PolysegCopy, iResultCode;

            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_CopyPolyseg, commands);

            PolysegOrigin = cmd.GetInt(0);
            PolysegCopy = cmd.GetInt(1);

            iResultCode = EngineInterop.TM_CopyPolyseg
                (PolysegOrigin, ref PolysegCopy);

            cmd.SetInt(1, PolysegCopy);

            return cmd.OutputToClient(iResultCode);
        }

        /// <summary>
        /// Slot 0 is the polyseg ID. Slots 1 to 5 are doubles and slots 6 to 11 are ints, and the
        /// engine call takes them in the same order, so slot numbers map one-to-one onto argument
        /// positions after the ID.
        /// </summary>
        public byte[] TM_GetHeaderPolyseg(byte[] commands)
        {
            int PolysegID, SpiralXingIndex, PointCount, iResultCode, sUserDefinedWLGlobalFlag, sSpecificWLFlag, sNatExtFlag, iExtraFlag; double dStartStation, dEndStation, dUserDefinedWLGlobal, dExtraValue1, dExtraValue2;


            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_GetHeaderPolyseg, commands);

            PolysegID = cmd.GetInt(0);
            dStartStation = cmd.GetDouble(1);
            dEndStation = cmd.GetDouble(2);
            dUserDefinedWLGlobal = cmd.GetDouble(3);
            dExtraValue1 = cmd.GetDouble(4);
            dExtraValue2 = cmd.GetDouble(5);
            SpiralXingIndex = cmd.GetInt(6);
            // The point count returned in slot 7 is the value a client would need before
            // requesting individual points with TM_GetPointPolyseg.
            PointCount = cmd.GetInt(7);
            sUserDefinedWLGlobalFlag = cmd.GetInt(8);
            sSpecificWLFlag = cmd.GetInt(9);
            sNatExtFlag = cmd.GetInt(10);
            iExtraFlag = cmd.GetInt(11);

            iResultCode = EngineInterop.TM_GetHeaderPolyseg
                (PolysegID, ref dStartStation, ref dEndStation, ref dUserDefinedWLGlobal, ref dExtraValue1, ref dExtraValue2, ref SpiralXingIndex, ref PointCount, ref sUserDefinedWLGlobalFlag, ref sSpecificWLFlag, ref sNatExtFlag, ref iExtraFlag);

            cmd.SetDouble(1, dStartStation);
            cmd.SetDouble(2, dEndStation);
            cmd.SetDouble(3, dUserDefinedWLGlobal);
            cmd.SetDouble(4, dExtraValue1);
            cmd.SetDouble(5, dExtraValue2);
            cmd.SetInt(6, SpiralXingIndex);
            cmd.SetInt(7, PointCount);
            cmd.SetInt(8, sUserDefinedWLGlobalFlag);
            cmd.SetInt(9, sSpecificWLFlag);
            cmd.SetInt(10, sNatExtFlag);
            cmd.SetInt(11, iExtraFlag);

            return cmd.OutputToClient(iResultCode);
        }

        /// <summary>
        /// Slots 0 to 2 (polyseg ID, node and the slot 2 value) are passed by value and not written
        /// back. Slots 3 to 11 are in/out, and slot 12 carries a byte array for the point code.
        /// </summary>
        public byte[] TM_GetPointPolyseg(byte[] commands)
        {
            int PolysegID, iResultCode, SpiralXingIndex, SpiralXingType, sNatExtFlag, sUserDefinedWLGlobalFlag, sSpecificWLFlag, iExtra, Node, dStation; double dX, dY, dZ; byte[] PointCode;

            IPCCommand cmd = new IPCCommand((int)ProCommands.TM_GetPointPolyseg, commands);

            PolysegID = cmd.GetInt(0);
            Node = cmd.GetInt(1);
            // Slot 2 is read with GetInt into an int variable, so on the wire it is an int slot,
            // unlike the double station slots in the other handlers.
            dStation = cmd.GetInt(2);
            dX = cmd.GetDouble(3);
            dY = cmd.GetDouble(4);
            dZ = cmd.GetDouble(5);
            SpiralXingIndex = cmd.GetInt(6);
            SpiralXingType = cmd.GetInt(7);
            sNatExtFlag = cmd.GetInt(8);
            sUserDefinedWLGlobalFlag = cmd.GetInt(9);
            sSpecificWLFlag = cmd.GetInt(10);
            iExtra = cmd.GetInt(11);
            PointCode = cmd.GetByteArray(12);

            // PointCode is passed without ref, so the engine can only fill the array's existing
            // bytes. Its length is whatever the client sent in slot 12.
            iResultCode = EngineInterop.TM_GetPointPolyseg
                (PolysegID, Node, dStation, ref dX, ref dY, ref dZ, ref SpiralXingIndex, ref SpiralXingType, ref sNatExtFlag, ref sUserDefinedWLGlobalFlag, ref sSpecificWLFlag, ref iExtra, PointCode);

            cmd.SetDouble(3, dX);
            cmd.SetDouble(4, dY);
            cmd.SetDouble(5, dZ);
            cmd.SetInt(6, SpiralXingIndex);
            cmd.SetInt(7, SpiralXingType);
            cmd.SetInt(8, sNatExtFlag);
            cmd.SetInt(9, sUserDefinedWLGlobalFlag);
            cmd.SetInt(10, sSpecificWLFlag);
            cmd.SetInt(11, iExtra);
            // The same byte array object goes back into slot 12, carrying any bytes the engine
            // wrote into it.
            cmd.SetByteArray(12, PointCode);

            return cmd.OutputToClient(iResultCode);
        }
    }
}
