/*
 * Exposes engine operations on records, polylines, their control points, cross-lines and DTM
 * counts to IPC clients as byte-in, byte-out handlers on ProDataServerModel. Each handler wraps
 * the request bytes in an IPCCommand tagged with its ProCommands value, reads its parameters from
 * numbered slots defined by a per-command IPCM_*Params enum, and calls the matching EngineInterop
 * function. Values the engine hands back through ref parameters or arrays are written into the
 * same slots they were read from, so the reply keeps the request layout with outputs filled in.
 * OutputToClient then serializes that command together with the engine's integer status, and no
 * handler touches any field of the class.
 */
using Brimeto.SCS900.Data.ProData;

using PRO_Bearing = System.Int32;
using PRO_Distance = System.Double;
using PRO_Height = System.Double;
using PRO_Northing = System.Double;
using PRO_Easting = System.Double;
using PRO_Elevation = System.Double;
using PRO_Station = System.Double;
using PRO_Index = System.Int32;
using PRO_RecNum = System.Int32;
using PRO_LineNum = System.Int32;
using PRO_pName = System.String;

using PRO_LinkCode = System.Char;
using PRO_PointCode = System.String;
using PRO_Angle = System.Int32;

using PRO_NumBytes = System.Int32;
using PRO_NumPlines = System.Int32;
using PRO_NumRecords = System.Int32;
using PRO_NumPoints = System.Int32;

using PRO_Failure = System.Int32;
using P3EngVcAPIContants = Brimeto.SCS900.Data.ProData.P3EngVcAPIContants;

namespace ProDataIPC
{
    public partial class ProDataServerModel
    {
        /// <summary>
        /// IPC TM server last record information
        /// </summary>
        public byte[] TM_GetRecInfo(byte[] commands)
        {
            // The ProCommands value given here must match the params enum used for the slot reads
            // below, since both describe the same request layout.
            var pfp = new IPCCommand((int)ProCommands.TM_GetRecInfo, commands);

            PRO_Index index;
            PRO_RecNum recNo;
            PRO_LineNum lineNo;
            PRO_NumPlines numPlines;
            PRO_NumRecords numRecs;
            PRO_NumPoints numCodedPts;
            PRO_NumPoints numTtlObsPts;
            PRO_NumPoints numComputedPts;
            PRO_NumPoints numPointPairs;
            PRO_NumPoints numLidarPoints;

            // Every slot is read first, even those the engine only fills in, because ref arguments
            // need initialized locals; whatever the client sent in an output slot is the starting
            // value the engine sees.
            index = pfp.GetInt((int)IPCM_TM_GetRecInfoParams.IDX_Index);
            recNo = pfp.GetInt((int)IPCM_TM_GetRecInfoParams.IDX_RecNo);
            lineNo = pfp.GetInt((int)IPCM_TM_GetRecInfoParams.IDX_LineNo);
            numPlines = pfp.GetInt((int)IPCM_TM_GetRecInfoParams.IDX_NumPlines);
            numRecs = pfp.GetInt((int)IPCM_TM_GetRecInfoParams.IDX_NumRecs);
            numCodedPts = pfp.GetInt((int)IPCM_TM_GetRecInfoParams.IDX_NumCodedPts);
            numTtlObsPts = pfp.GetInt((int)IPCM_TM_GetRecInfoParams.IDX_NumTtlObsPts);
            numComputedPts = pfp.GetInt((int)IPCM_TM_GetRecInfoParams.IDX_NumComputedPts);
            numPointPairs = pfp.GetInt((int)IPCM_TM_GetRecInfoParams.IDX_NumPointPairs);
            numLidarPoints = pfp.GetInt((int)IPCM_TM_GetRecInfoParams.IDX_NumLidarPoints);

            // Only index goes by value; the nine counts and numbers go by ref and come back filled
            // by the engine.
            var returnStatus = EngineInterop.TM_GetRecInfo((int)index, ref recNo, ref lineNo, ref numPlines, ref numRecs, ref numCodedPts, ref numTtlObsPts, ref numComputedPts, ref numPointPairs, ref numLidarPoints);

            // index is not written back, so the reply carries the client's own index in that slot.
            pfp.SetInt((int)IPCM_TM_GetRecInfoParams.IDX_RecNo, recNo);
            pfp.SetInt((int)IPCM_TM_GetRecInfoParams.IDX_LineNo, lineNo);
            pfp.SetInt((int)IPCM_TM_GetRecInfoParams.IDX_NumPlines, numPlines);
            pfp.SetInt((int)IPCM_TM_GetRecInfoParams.IDX_NumRecs, numRecs);
            pfp.SetInt((int)IPCM_TM_GetRecInfoParams.IDX_NumCodedPts, numCodedPts);
            pfp.SetInt((int)IPCM_TM_GetRecInfoParams.IDX_NumTtlObsPts, numTtlObsPts);
            pfp.SetInt((int)IPCM_TM_GetRecInfoParams.IDX_NumComputedPts, numComputedPts);
            pfp.SetInt((int)IPCM_TM_GetRecInfoParams.IDX_NumPointPairs, numPointPairs);
            pfp.SetInt((int)IPCM_TM_GetRecInfoParams.IDX_NumLidarPoints, numLidarPoints);

            // The outputs are written whatever returnStatus holds, so a client has to check the
            // status before trusting the filled slots.
            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server valid record
        /// </summary>
        public byte[] TM_ValidRec(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_ValidRec, commands);

            PRO_RecNum recNo;
            PRO_NumRecords numRecs;

            recNo = pfp.GetInt((int)IPCM_TM_ValidRecParams.IDX_RecNo);
            numRecs = pfp.GetInt((int)IPCM_TM_ValidRecParams.IDX_NumRecs);

            // Only the status matters here; no slot is updated, so the reply body echoes the
            // request.
            var returnStatus = EngineInterop.TM_ValidRec((int) recNo, (int) numRecs);

            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server put record name
        /// </summary>
        public byte[] TM_PutRecName(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_PutRecName, commands);

            PRO_RecNum recNo;
            PRO_NumRecords numRecs;
            byte[] recordName;

            recNo = pfp.GetInt((int)IPCM_TM_PutRecNameParams.IDX_RecNo);
            numRecs = pfp.GetInt((int)IPCM_TM_PutRecNameParams.IDX_NumRecs);
            // The name travels as raw bytes, so any text encoding is whatever client and engine
            // agree on; this handler does not convert it.
            recordName = pfp.GetByteArray((int)IPCM_TM_PutRecNameParams.IDX_RecordName);

            var returnStatus = EngineInterop.TM_PutRecName(recNo, numRecs, recordName);

            // The array is written back into its slot after the call, so the reply carries the
            // array as it stands once the engine has returned.
            pfp.SetByteArray((int)IPCM_TM_PutRecNameParams.IDX_RecordName, recordName);

            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server delete records
        /// </summary>
        public byte[] TM_DeleteRecs(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_DeleteRecs, commands);

            PRO_NumRecords numRecs;

            numRecs = pfp.GetInt((int)IPCM_TM_DeleteRecsParams.IDX_NumRecs);

            // Only a record count reaches the engine; no record number is read for this command.
            var returnStatus = EngineInterop.TM_DeleteRecs(numRecs);

            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server polyline add curve Control Point
        /// </summary>
        public byte[] TM_PlineAddCurveCp(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_PlineAddCurveCp, commands);

            PRO_Index index;
            PRO_Index plineIndex;
            PRO_Index cpIndex;
            PRO_Height[] arHeight;

            index = pfp.GetInt((int)IPCM_TM_PlineAddCurveCpParams.IDX_Index);
            plineIndex = pfp.GetInt((int)IPCM_TM_PlineAddCurveCpParams.IDX_PlineIndex);
            cpIndex = pfp.GetInt((int)IPCM_TM_PlineAddCurveCpParams.IDX_CpIndex);
            arHeight = pfp.GetDoubleArray((int)IPCM_TM_PlineAddCurveCpParams.IDX_ArHeight);

            // The engine function has a different name from the command, AddPlineCurveCps, and
            // takes the height array as the client sent it.
            var returnStatus = EngineInterop.AddPlineCurveCps((int)index, (int)plineIndex, (int)cpIndex, arHeight);

            // Writing the array back lets the client see the array after the engine call in the
            // same slot it sent it in.
            pfp.SetDoubleArray((int)IPCM_TM_PlineAddCurveCpParams.IDX_ArHeight, arHeight);

            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server polyline get curve Control Point
        /// </summary>
        public byte[] TM_PlineGetCurveCp(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_PlineGetCurveCp, commands);

            PRO_Index index;
            PRO_Index plineIndex;
            PRO_NumPoints numPoints;
            PRO_Height[] arHeight;

            index = pfp.GetInt((int)IPCM_TM_PlineGetCurveCpParams.IDX_Index);
            plineIndex = pfp.GetInt((int)IPCM_TM_PlineGetCurveCpParams.IDX_PlineIndex);
            // The point count is read from the slot named IDX_CpIndex; the params enum has no
            // separate count slot for this command.
            numPoints = pfp.GetInt((int)IPCM_TM_PlineGetCurveCpParams.IDX_CpIndex);
            arHeight = pfp.GetDoubleArray((int)IPCM_TM_PlineGetCurveCpParams.IDX_ArHeight);

            // arHeight is the buffer the client supplied, so its length is decided by the client;
            // numPoints goes by ref and comes back from the engine.
            var returnStatus = EngineInterop.GetPlineCurveCps((int)index, (int)plineIndex, ref numPoints, arHeight);

            // The returned count goes into the same IDX_CpIndex slot it was read from, which a
            // client must read as the count in the reply.
            pfp.SetInt((int)IPCM_TM_PlineGetCurveCpParams.IDX_CpIndex, numPoints);
            pfp.SetDoubleArray((int)IPCM_TM_PlineGetCurveCpParams.IDX_ArHeight, arHeight);

            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server polyline get Control Point
        /// </summary>
        public byte[] TM_PlineGetCp(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_PlineGetCp, commands);

            PRO_Index index;
            PRO_Index plineIndex;
            double height;
            double station;

            index = pfp.GetInt((int)IPCM_TM_PlineGetCpParams.IDX_Index);
            plineIndex = pfp.GetInt((int)IPCM_TM_PlineGetCpParams.IDX_PlineIndex);
            height = pfp.GetDouble((int)IPCM_TM_PlineGetCpParams.IDX_Height);
            station = pfp.GetDouble((int)IPCM_TM_PlineGetCpParams.IDX_Station);

            // height and station go by ref, so the values the client sent are replaced by the
            // engine's results for that control point.
            var returnStatus = EngineInterop.TM_PlineGetCp((int)index, (int)plineIndex, ref height, ref station);

            pfp.SetDouble((int)IPCM_TM_PlineGetCpParams.IDX_Height, height);
            pfp.SetDouble((int)IPCM_TM_PlineGetCpParams.IDX_Station, station);

            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server polyline add Control Point
        /// </summary>
        public byte[] TM_PlineAddCp(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_PlineAddCp, commands);

            PRO_Northing northing;
            PRO_Easting easting;
            PRO_Index preExistIndex;
            PRO_Index insertIndex;

            northing = pfp.GetDouble((int)IPCM_TM_PlineAddCpParams.IDX_Northing);
            easting = pfp.GetDouble((int)IPCM_TM_PlineAddCpParams.IDX_Easting);
            preExistIndex = pfp.GetInt((int)IPCM_TM_PlineAddCpParams.IDX_PreExistIndex);
            insertIndex = pfp.GetInt((int)IPCM_TM_PlineAddCpParams.IDX_InsertIndex);

            // No output slots exist for this command; the client learns only the status from the
            // reply.
            var returnStatus = EngineInterop.TM_PlineAddCp(northing, easting, (int)preExistIndex, (int)insertIndex);

            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server polyline Move Control Point
        /// </summary>
        public byte[] TM_PlineMoveCp(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_PlineMoveCp, commands);

            PRO_Northing northing;
            PRO_Easting easting;
            PRO_Index preExistIndex;
            PRO_Index insertIndex;

            northing = pfp.GetDouble((int)IPCM_TM_PlineMoveCpParams.IDX_Northing);
            easting = pfp.GetDouble((int)IPCM_TM_PlineMoveCpParams.IDX_Easting);
            preExistIndex = pfp.GetInt((int)IPCM_TM_PlineMoveCpParams.IDX_PreExistIndex);
            insertIndex = pfp.GetInt((int)IPCM_TM_PlineMoveCpParams.IDX_InsertIndex);

            // The parameters have the same shape as TM_PlineAddCp, a northing and easting plus two
            // indices, and likewise nothing but the status comes back.
            var returnStatus = EngineInterop.TM_PlineMoveCp(northing, easting, (int)preExistIndex, (int)insertIndex);

            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server polyline Control Point count
        /// </summary>
        public byte[] TM_PlineCpCount(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_PlineCpCount, commands);

            PRO_Index plineIndex;
            PRO_NumPoints numPoints;

            plineIndex = pfp.GetInt((int)IPCM_TM_PlineCpCountParams.IDX_PlineIndex);
            numPoints = pfp.GetInt((int)IPCM_TM_PlineCpCountParams.IDX_NumPoints);

            // plineIndex is passed without a cast, which makes no difference because PRO_Index and
            // int are the same type.
            var returnStatus = EngineInterop.TM_PlineCpCount(plineIndex, ref numPoints);

            pfp.SetInt((int)IPCM_TM_PlineCpCountParams.IDX_NumPoints, numPoints);

            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server polyline get header
        /// </summary>
        public byte[] TM_PlineGetHeader(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_PlineGetHeader, commands);

            PRO_Index index;
            int code;
            double distance;
            double direction;

            index = pfp.GetInt((int)IPCM_TM_PlineGetHeaderParams.IDX_Index);
            code = pfp.GetInt((int)IPCM_TM_PlineGetHeaderParams.IDX_Code);
            distance = pfp.GetDouble((int)IPCM_TM_PlineGetHeaderParams.IDX_Distance);
            direction = pfp.GetDouble((int)IPCM_TM_PlineGetHeaderParams.IDX_Direction);

            // code is a plain int here, and TM_PlineSetHeader declares it as PRO_Index; both are
            // Int32, so the same value can pass between the two commands.
            var returnStatus = EngineInterop.TM_PlineGetHeader(index, ref code, ref distance, ref direction);

            pfp.SetInt((int)IPCM_TM_PlineGetHeaderParams.IDX_Code, code);
            pfp.SetDouble((int)IPCM_TM_PlineGetHeaderParams.IDX_Distance, distance);
            pfp.SetDouble((int)IPCM_TM_PlineGetHeaderParams.IDX_Direction, direction);

            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server polyline set header
        /// </summary>
        public byte[] TM_PlineSetHeader(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_PlineSetHeader, commands);

            PRO_Index index;
            PRO_Index code;
            double distance;
            double direction;

            index = pfp.GetInt((int)IPCM_TM_PlineSetHeaderParams.IDX_Index);
            code = pfp.GetInt((int)IPCM_TM_PlineSetHeaderParams.IDX_Code);
            distance = pfp.GetDouble((int)IPCM_TM_PlineSetHeaderParams.IDX_Distance);
            direction = pfp.GetDouble((int)IPCM_TM_PlineSetHeaderParams.IDX_Direction);

            // Every argument goes by value, so the reply carries the request slots unchanged plus
            // the status.
            var returnStatus = EngineInterop.TM_PlineSetHeader((int)index, (int)code, distance, direction);

            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server post new polyline
        /// </summary>
        public byte[] TM_NewPlineRec(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_NewPlineRec, commands);

            PRO_Index index;
            int code;
            PRO_LineNum lineNo;
            PRO_LOCATION[] arLocation;
            P3EngVcAPIContants.tmPOINT[] arPoints;
            PRO_NumPoints numPlines;

            index = pfp.GetInt((int)IPCM_TM_NewPlineRecParams.IDX_Index);
            code = pfp.GetInt((int)IPCM_TM_NewPlineRecParams.IDX_Code);
            lineNo = pfp.GetInt((int)IPCM_TM_NewPlineRecParams.IDX_LineNo);
            // The handler goes on to read arLocation.Length, so a null array here would throw
            // NullReferenceException before the engine is called.
            arLocation = pfp.GetLocationArray((int)IPCM_TM_NewPlineRecParams.IDX_ArLocation);

            // The engine takes tmPOINT values rather than locations, so a parallel array of the
            // same length is built; an empty location array gives an empty point array.
            arPoints = new P3EngVcAPIContants.tmPOINT[arLocation.Length];

            for (int i = 0; i < arLocation.Length; i++)
            {
                // Only X and Y are copied, so any other data a location carries is not passed on;
                // for example a location with X 1000.5 and Y 2000.25 becomes a point with x 1000.5
                // and y 2000.25.
                var point = new P3EngVcAPIContants.tmPOINT {x = arLocation[i].X, y = arLocation[i].Y};
                arPoints[i] = point;
            }

            // numPlines starts at zero rather than being read from the request, so the value
            // written to IDX_NumPlines comes only from the engine or stays zero.
            numPlines = 0;

            var returnStatus = EngineInterop.NewPlineRecFromPoints(index, code, lineNo, arPoints, ref numPlines);

            // IDX_NumPlines is written but never read, which makes it an output-only slot for this
            // command.
            pfp.SetInt((int)IPCM_TM_NewPlineRecParams.IDX_NumPlines, numPlines);

            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server create X-line
        /// </summary>
        public byte[] TM_CreateXlineAtStation(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_CreateXlineAtStation, commands);

            double startStation;
            double startOffset;
            double endStation;
            PRO_Index startPline;
            PRO_Index endPline;
            PRO_Index preExistingXIndexToModify;
            PRO_Index returnedNewXlineIndex;

            startStation = pfp.GetDouble((int)IPCM_TM_CreateXlineAtStationParams.IDX_StartStation);
            startOffset = pfp.GetDouble((int)IPCM_TM_CreateXlineAtStationParams.IDX_StartOffset);
            endStation = pfp.GetDouble((int)IPCM_TM_CreateXlineAtStationParams.IDX_EndStation);
            startPline = pfp.GetInt((int)IPCM_TM_CreateXlineAtStationParams.IDX_StartPline);
            endPline = pfp.GetInt((int)IPCM_TM_CreateXlineAtStationParams.IDX_EndPline);
            preExistingXIndexToModify = pfp.GetInt((int)IPCM_TM_CreateXlineAtStationParams.IDX_PreExistingXIndexToModify);
            // The new index slot is read so the ref argument starts initialized; the client's
            // value there is what the engine receives before overwriting it.
            returnedNewXlineIndex = pfp.GetInt((int)IPCM_TM_CreateXlineAtStationParams.IDX_ReturnedNewXlineIndex);

            // preExistingXIndexToModify goes by value, and the engine's status decides whether a
            // cross-line was created or changed; the handler does not inspect it.
            var returnStatus = EngineInterop.TM_CreateXlineAtStation(startStation, startOffset, endStation, (int)startPline, (int)endPline, (int)preExistingXIndexToModify, ref returnedNewXlineIndex);

            // The index written back is whatever the engine left in returnedNewXlineIndex,
            // including when the status reports failure.
            pfp.SetInt((int)IPCM_TM_CreateXlineAtStationParams.IDX_ReturnedNewXlineIndex, returnedNewXlineIndex);

            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server create X-lines at half points
        /// </summary>
        public byte[] TM_CreateXlinesAtHalPts(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_CreateXlinesAtHalPts, commands);

            double startStation;
            double startOffset;
            double endStation;
            double endOffset;
            PRO_Index startPline;
            PRO_Index endPline;
            PRO_LineNum xLineNo;

            startStation = pfp.GetDouble((int)IPCM_TM_CreateXlinesAtHalPtsParams.IDX_StartStation);
            startOffset = pfp.GetDouble((int)IPCM_TM_CreateXlinesAtHalPtsParams.IDX_StartOffset);
            endStation = pfp.GetDouble((int)IPCM_TM_CreateXlinesAtHalPtsParams.IDX_EndStation);
            endOffset = pfp.GetDouble((int)IPCM_TM_CreateXlinesAtHalPtsParams.IDX_EndOffset);
            startPline = pfp.GetInt((int)IPCM_TM_CreateXlinesAtHalPtsParams.IDX_StartPline);
            endPline = pfp.GetInt((int)IPCM_TM_CreateXlinesAtHalPtsParams.IDX_EndPline);
            xLineNo = pfp.GetInt((int)IPCM_TM_CreateXlinesAtHalPtsParams.IDX_XLineNo);

            // Unlike TM_CreateXlineAtStation this call also takes an end offset, passes xLineNo by
            // value, and returns no index, so the reply gives only the status.
            var returnStatus = EngineInterop.TM_CreateXlinesAtHalPts(startStation, startOffset, endStation, endOffset, (int)startPline, (int)endPline, xLineNo);

            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server get X-line settings
        /// </summary>
        public byte[] TM_GetXSettings(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_GetXSettings, commands);

            // code and linkCode are held as doubles here and travel through GetDouble and
            // SetDouble, so a client must read and write those slots as doubles rather than as int
            // or char.
            double code;
            PRO_Distance station;
            PRO_Distance offset;
            double linkCode;
            double interval;
            PRO_LineNum xLineNo;

            code = pfp.GetDouble((int)IPCM_TM_GetXSettingsParams.IDX_Code);
            station = pfp.GetDouble((int)IPCM_TM_GetXSettingsParams.IDX_Station);
            offset = pfp.GetDouble((int)IPCM_TM_GetXSettingsParams.IDX_Offset);
            linkCode = pfp.GetDouble((int)IPCM_TM_GetXSettingsParams.IDX_LinkCode);
            interval = pfp.GetDouble((int)IPCM_TM_GetXSettingsParams.IDX_Interval);
            xLineNo = pfp.GetInt((int)IPCM_TM_GetXSettingsParams.IDX_XLineNo);

            // All six settings go by ref, so every slot in the reply holds the engine's value
            // after the call, not the client's.
            var returnStatus = EngineInterop.TM_GetXSettings(ref code, ref station, ref offset, ref linkCode, ref interval, ref xLineNo);

            pfp.SetDouble((int)IPCM_TM_GetXSettingsParams.IDX_Code, code);
            pfp.SetDouble((int)IPCM_TM_GetXSettingsParams.IDX_Station, station);
            pfp.SetDouble((int)IPCM_TM_GetXSettingsParams.IDX_Offset, offset);
            pfp.SetDouble((int)IPCM_TM_GetXSettingsParams.IDX_LinkCode, linkCode);
            pfp.SetDouble((int)IPCM_TM_GetXSettingsParams.IDX_Interval, interval);
            pfp.SetInt((int)IPCM_TM_GetXSettingsParams.IDX_XLineNo, xLineNo);

            return pfp.OutputToClient(returnStatus);
        }

        /// <summary>
        /// IPC TM server get DTM info
        /// </summary>
        public byte[] TM_GetDtmInfo(byte[] commands)
        {
            var pfp = new IPCCommand((int)ProCommands.TM_GetDtmInfo, commands);

            PRO_NumRecords numRecs;
            PRO_NumPoints numObservedPts;
            PRO_NumPoints numTrianglePts;
            PRO_NumPoints numGapPts;

            numRecs = pfp.GetInt((int)IPCM_TM_GetDtmInfoParams.IDX_NumRecs);
            numObservedPts = pfp.GetInt((int)IPCM_TM_GetDtmInfoParams.IDX_NumObservedPts);
            numTrianglePts = pfp.GetInt((int)IPCM_TM_GetDtmInfoParams.IDX_numTrianglePts);
            numGapPts = pfp.GetInt((int)IPCM_TM_GetDtmInfoParams.IDX_numGapPts);

            // numRecs goes by value and is not written back; only the three point counts come from
            // the engine.
            var returnStatus = EngineInterop.TM_GetDtmInfo(numRecs, ref numObservedPts, ref numTrianglePts, ref numGapPts);

            pfp.SetInt((int)IPCM_TM_GetDtmInfoParams.IDX_NumObservedPts, numObservedPts);
            pfp.SetInt((int)IPCM_TM_GetDtmInfoParams.IDX_numTrianglePts, numTrianglePts);
            pfp.SetInt((int)IPCM_TM_GetDtmInfoParams.IDX_numGapPts, numGapPts);

            return pfp.OutputToClient(returnStatus);
        }
    }
}
