namespace ProDataIPC
{
    /// <summary>
    /// Member indices of the TM record commands, in the order each handler reads them.
    /// </summary>
    public enum IPCM_TM_GetRecInfoParams { IDX_Index = 0, IDX_RecNo = 1, IDX_LineNo = 2, IDX_NumPlines = 3, IDX_NumRecs = 4, IDX_NumCodedPts = 5, IDX_NumTtlObsPts = 6, IDX_NumComputedPts = 7, IDX_NumPointPairs = 8, IDX_NumLidarPoints = 9 }
    /// <summary>
    /// Each member is a slot position in the IPC command payload, so client and server must agree
    /// on every value; renumbering or reordering changes the wire layout.
    /// </summary>
    public enum IPCM_TM_ValidRecParams { IDX_RecNo = 0, IDX_NumRecs = 1 }
    public enum IPCM_TM_PutRecNameParams { IDX_RecNo = 0, IDX_NumRecs = 1, IDX_RecordName = 2 }
    public enum IPCM_TM_DeleteRecsParams { IDX_NumRecs = 0 }
    /// <summary>
    /// The add and get curve commands use the same slot layout, so a change to one should be
    /// matched in the other.
    /// </summary>
    public enum IPCM_TM_PlineAddCurveCpParams { IDX_Index = 0, IDX_PlineIndex = 1, IDX_CpIndex = 2, IDX_ArHeight = 3 }
    public enum IPCM_TM_PlineGetCurveCpParams { IDX_Index = 0, IDX_PlineIndex = 1, IDX_CpIndex = 2, IDX_ArHeight = 3 }
    public enum IPCM_TM_PlineGetCpParams { IDX_Index = 0, IDX_PlineIndex = 1, IDX_Height = 2, IDX_Station = 3 }
    /// <summary>
    /// The add and move commands use the same slot layout, so keep them in step.
    /// </summary>
    public enum IPCM_TM_PlineAddCpParams { IDX_Northing = 0, IDX_Easting = 1, IDX_PreExistIndex = 2, IDX_InsertIndex = 3 }
    public enum IPCM_TM_PlineMoveCpParams { IDX_Northing = 0, IDX_Easting = 1, IDX_PreExistIndex = 2, IDX_InsertIndex = 3 }
    public enum IPCM_TM_PlineCpCountParams { IDX_PlineIndex = 0, IDX_NumPoints = 1 }
    public enum IPCM_TM_PlineGetHeaderParams { IDX_Index = 0, IDX_Code = 1, IDX_Distance = 2, IDX_Direction = 3 }
    public enum IPCM_TM_PlineSetHeaderParams { IDX_Index = 0, IDX_Code = 1, IDX_Distance = 2, IDX_Direction = 3 }
    public enum IPCM_TM_NewPlineRecParams { IDX_Index = 0, IDX_Code = 1, IDX_LineNo = 2, IDX_ArLocation = 3, IDX_NumPlines = 4 }
    /// <summary>
    /// The last slot carries the index of the new line back to the client.
    /// </summary>
    public enum IPCM_TM_CreateXlineAtStationParams { IDX_StartStation = 0, IDX_StartOffset = 1, IDX_EndStation = 2, IDX_StartPline = 3, IDX_EndPline = 4, IDX_PreExistingXIndexToModify = 5, IDX_ReturnedNewXlineIndex = 6 }
    public enum IPCM_TM_CreateXlinesAtHalPtsParams { IDX_StartStation = 0, IDX_StartOffset = 1, IDX_EndStation = 2, IDX_EndOffset = 3, IDX_StartPline = 4, IDX_EndPline = 5, IDX_XLineNo = 6 }
    public enum IPCM_TM_GetXSettingsParams { IDX_Code = 0, IDX_Station = 1, IDX_Offset = 2, IDX_LinkCode = 3, IDX_Interval = 4, IDX_XLineNo = 5 }
    public enum IPCM_TM_GetDtmInfoParams { IDX_NumRecs = 0, IDX_NumObservedPts = 1, IDX_numTrianglePts = 2, IDX_numGapPts = 3 }
}
