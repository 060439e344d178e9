/*
 * Assigns a fixed integer to every command name, from Initialize at 0 to Exit at 143, with each
 * value used once and none skipped. Because every value is explicit, reordering lines changes
 * nothing. A new member needs an unused number, and renumbering an existing member changes what
 * that number means wherever it has been stored or sent.
 */
namespace ProDataIPC {
    
    
    public enum ProCommands {
        
        /// <summary>
        /// Initialize is 0, so an unassigned ProCommands field or new array element reads as
        /// Initialize.
        /// </summary>
        Initialize = 0,
        
        TM_ContextCreate = 1,
        
        TM_ContextDestroy = 2,
        
        TM_ReadProject = 3,
        
        TM_CloseProject = 4,
        
        TM_GetLayerIndex = 5,
        
        TM_GetCurrentLayer = 6,
        
        TM_SetCurrentLayer = 7,
        
        TM_GetUnits = 8,
        
        TM_GetProjectUnits = 9,
        
        TM_SetProjectUnits = 10,
        
        TM_GetCogoSettings = 11,
        
        TM_SetCogoSettings = 12,
        
        TM_AddIntProjVar = 13,
        
        TM_AddStringProjVar = 14,
        
        TM_GetIntProjVar = 15,
        
        TM_GetStringProjVar = 16,
        
        /// <summary>
        /// The TmlGet commands at 17–21 and the TmlPut commands at 22–26 cover the same five value
        /// shapes in the same order, so each Put value is its Get value plus 5.
        /// </summary>
        TM_TmlGetInt = 17,
        
        TM_TmlGetDbl = 18,
        
        TM_TmlGet4Dbl = 19,
        
        TM_TmlGetString = 20,
        
        TM_TmlGetXYZ = 21,
        
        TM_TmlPutInt = 22,
        
        TM_TmlPutDbl = 23,
        
        TM_TmlPut4Dbl = 24,
        
        TM_TmlPutString = 25,
        
        TM_TmlPutXYZ = 26,
        
        TM_GetMaxObjects = 27,
        
        TM_SetMaxObjects = 28,
        
        TM_GetConversionFactors = 29,
        
        TM_SetConversionFactors = 30,
        
        TM_GetRecInfo = 31,
        
        TM_ValidRec = 32,
        
        TM_PutRecName = 33,
        
        TM_DeleteRecs = 34,
        
        /// <summary>
        /// Polyline control-point and header commands occupy 35–43.
        /// </summary>
        TM_PlineAddCurveCp = 35,
        
        TM_PlineGetCurveCp = 36,
        
        TM_PlineGetCp = 37,
        
        TM_PlineAddCp = 38,
        
        TM_PlineMoveCp = 39,
        
        TM_PlineCpCount = 40,
        
        TM_PlineGetHeader = 41,
        
        TM_PlineSetHeader = 42,
        
        TM_NewPlineRec = 43,
        
        TM_CreateXlineAtStation = 44,
        
        TM_CreateXlinesAtHalPts = 45,
        
        TM_GetXSettings = 46,
        
        TM_GetDtmInfo = 47,
        
        TM_ComputeGradeVal = 48,
        
        /// <summary>
        /// Polyseg commands occupy 49–62. Names containing Hal take 63–69, and names containing Val
        /// take 70–73.
        /// </summary>
        TM_NewPolyseg = 49,
        
        TM_ComputePolysegRec = 50,
        
        TM_StationPolyseg = 51,
        
        TM_DeletePolyseg = 52,
        
        TM_OffsetPolyseg = 53,
        
        TM_LinearizePolyseg = 54,
        
        TM_PolysegToRec = 55,
        
        TM_LocateStationOnPolyseg = 56,
        
        TM_PolysegHead = 57,
        
        TM_PolysegNode = 58,
        
        TM_CopyPolyseg = 59,
        
        TM_GetHeaderPolyseg = 60,
        
        TM_GetPointPolyseg = 61,
        
        TM_InsertPointPolyseg = 62,
        
        TM_GetHalIndex = 63,
        
        TM_GetHal = 64,
        
        TM_SaveHal = 65,
        
        TM_EditHal = 66,
        
        TM_LengthToStationHal = 67,
        
        TM_StationToLengthHal = 68,
        
        TM_LocatePointPolysegHal = 69,
        
        TM_GetValIndex = 70,
        
        TM_GetVal = 71,
        
        TM_SaveVal = 72,
        
        TM_EditVal = 73,
        
        TM_GetNumberEquations = 74,
        
        TM_GetStationEquation = 75,
        
        TM_GetShape = 76,
        
        TM_GetShapeHeader = 77,
        
        TM_SetCurrPoly = 78,
        
        /// <summary>
        /// Xsection and Xdesign names occupy 79–88.
        /// </summary>
        TM_FindXsection = 79,
        
        TM_GetXDesign = 80,
        
        TM_DeleteXsection = 81,
        
        TM_NumberXsections = 82,
        
        TM_OpenXsections = 83,
        
        TM_CloseXsections = 84,
        
        TM_GetSitIndexXdesign = 85,
        
        TM_InitXsection = 86,
        
        TM_SetCurrXsection = 87,
        
        TM_FreeXsection = 88,
        
        TM_LocateStationRoadway = 89,
        
        TM_GetNumberRoad = 90,
        
        TM_GetRoad = 91,
        
        TM_SaveRoad = 92,
        
        TM_EditRoad = 93,
        
        TM_GetRoadway = 94,
        
        TM_SaveRoadway = 95,
        
        TM_GetNumberSurfaces = 96,
        
        TM_GetSurface = 97,
        
        TM_GetHeaderTemplate = 98,
        
        TM_FindTemplate = 99,
        
        TM_GetShapeinTemplate = 100,
        
        /// <summary>
        /// PSEG_ names take 101–106, directly after the last TM_ member at 100.
        /// </summary>
        PSEG_AzimuthRateOfPolyseg = 101,
        
        PSEG_GetSegmentPolyseg = 102,
        
        PSEG_InsertNodePolyseg = 103,
        
        PSEG_InsertPointPolyseg = 104,
        
        PSEG_FormSegmentPolyseg = 105,
        
        PSEG_InsertArcPolyseg = 106,
        
        /// <summary>
        /// TMO_ names take 107–116.
        /// </summary>
        TMO_GetPolyline = 107,
        
        TMO_InitStations = 108,
        
        TMO_GetXSection = 109,
        
        TMO_GetXSectionSegments = 110,
        
        TMO_GetTemplateTieSlope = 111,
        
        TMO_GetTemplateTieSlopeSegments = 112,
        
        TMO_CreateTemplateAtStation = 113,
        
        TMO_MarshalPolysegHeader = 114,
        
        TMO_MarshalPolysegNode = 115,
        
        TMO_SaveProToFile = 116,
        
        /// <summary>
        /// TE_ names take 117–142. TE_m_roadwayIndex, TE_m_finishedGradeType and
        /// TE_m_templateFileExt sit among them with their own numbers, like any other member.
        /// </summary>
        TE_Dispose = 117,
        
        TE_TemplateEditor1 = 118,
        
        TE_TemplateEditor2 = 119,
        
        TE_GetNumberOfFinishedGradeTemplates = 120,
        
        TE_GetFinishedGradeTemplateStation = 121,
        
        TE_GetFirstTemplateStation = 122,
        
        TE_GetNextTemplateStation = 123,
        
        TE_GetPreviousTemplateStation = 124,
        
        TE_FinishedGradeTemplateExists = 125,
        
        TE_InsertNode = 126,
        
        TE_DeleteNode = 127,
        
        TE_DeleteTemplate = 128,
        
        TE_DeleteNodes = 129,
        
        TE_Reset = 130,
        
        TE_CopySide = 131,
        
        TE_GetCutFillSlopes = 132,
        
        TE_SaveCutTieSlopes = 133,
        
        TE_m_roadwayIndex = 134,
        
        TE_m_finishedGradeType = 135,
        
        TE_m_templateFileExt = 136,
        
        TE_ExportTemplate = 137,
        
        TE_ImportTemplate = 138,
        
        TE_UpdateName = 139,
        
        TE_TemplateName = 140,
        
        TE_GetNodeIndexOnSide = 141,
        
        TE_GetNodeCountForSide = 142,
        
        /// <summary>
        /// Exit holds the highest value, 143.
        /// </summary>
        Exit = 143,
    }
}
