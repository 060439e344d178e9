/*
 * Receives a request as a byte array, reads a 32-bit command id from its first four bytes and
 * passes the whole buffer to one handler method per command. Each handler shown follows the same
 * pattern. It wraps the buffer in an IPCCommand for the command's enum value, then reads its
 * arguments by slot index. It calls the matching EngineInterop function and writes any values the
 * call may change back into the same slots. Finally it returns the buffer produced by
 * OutputToClient, which carries the engine's return code. Unknown ids give null, and the Exit
 * command raises the OnExit callback before replying.
 */
#define DEBUG
using System;
using System.Collections.Generic;

namespace ProDataIPC
{
	/// <summary>
	/// Contains a method that interprets commands from the client into meaningful commands to the Pro Data DXF unmanaged dll
	/// </summary>
	public partial class ProDataServerModel
	{
		#region Event Handlers
		/// <summary>
		/// handles that event upon exiting the program
		/// </summary>
		public Action OnExit;
		#endregion

		#region Members

		#region PolytopoData
		List<PRO_XSECTION_POLYLINE_INTERNAL> polylines;
		List<List<PRO_LOCATION>> PolylineSegments;
		#endregion

		#region TemplateEditor
		private SCS900DxfUnmanaged.TemplateEditor templateEditor;
		#endregion

		#endregion

		/// <summary>
		/// Describes what is happening in the switch statement that interprets the commands from the client.
		/// </summary>
		/// <param name="commands"></param>
		public byte[] InvokeCommand(byte[] commands)
		{
			// The id is read from the first four bytes in the machine's byte order, so on a
			// little-endian host the bytes 05 00 00 00 give 5. BitConverter throws
			// ArgumentNullException for a null buffer and ArgumentException when fewer than four
			// bytes are present, so a malformed request never reaches a handler.
			int commandId = BitConverter.ToInt32(commands, 0);
			// Each case casts a ProCommands value to int and compares it with the id. The full
			// buffer, id included, goes to the handler, so argument slots are parsed from the same
			// array the client sent. Adding a command means adding an enum value, a case here and
			// a handler with the same signature.
			switch (commandId)
			{
				// Initialize and Exit are the only cases shown that do not call into
				// EngineInterop. Both reply with a fixed return code of 1.
				case (int)ProCommands.Initialize:
					return this.Initialize(commands);
				case (int)ProCommands.TM_ContextCreate:
					return this.TM_ContextCreate(commands);
				case (int)ProCommands.TM_ContextDestroy:
					return this.TM_ContextDestroy(commands);
				case (int)ProCommands.TM_ReadProject:
					return this.TM_ReadProject(commands);
				case (int)ProCommands.TM_CloseProject:
					return this.TM_CloseProject(commands);
				case (int)ProCommands.TM_GetLayerIndex:
					return this.TM_GetLayerIndex(commands);
				case (int)ProCommands.TM_GetCurrentLayer:
					return this.TM_GetCurrentLayer(commands);
				case (int)ProCommands.TM_SetCurrentLayer:
					return this.TM_SetCurrentLayer(commands);
				case (int)ProCommands.TM_GetUnits:
					return this.TM_GetUnits(commands);
				case (int)ProCommands.TM_GetProjectUnits:
					return this.TM_GetProjectUnits(commands);
				case (int)ProCommands.TM_SetProjectUnits:
					return this.TM_SetProjectUnits(commands);
				case (int)ProCommands.TM_GetCogoSettings:
					return this.TM_GetCogoSettings(commands);
				case (int)ProCommands.TM_SetCogoSettings:
					return this.TM_SetCogoSettings(commands);
				case (int)ProCommands.TM_AddIntProjVar:
					return this.TM_AddIntProjVar(commands);
				case (int)ProCommands.TM_AddStringProjVar:
					return this.TM_AddStringProjVar(commands);
				case (int)ProCommands.TM_GetIntProjVar:
					return this.TM_GetIntProjVar(commands);
				case (int)ProCommands.TM_GetStringProjVar:
					return this.TM_GetStringProjVar(commands);
				case (int)ProCommands.TM_TmlGetInt:
					return this.TM_TmlGetInt(commands);
				case (int)ProCommands.TM_TmlGetDbl:
					return this.TM_TmlGetDbl(commands);
				case (int)ProCommands.TM_TmlGet4Dbl:
					return this.TM_TmlGet4Dbl(commands);
				case (int)ProCommands.TM_TmlGetString:
					return this.TM_TmlGetString(commands);
				case (int)ProCommands.TM_TmlGetXYZ:
					return this.TM_TmlGetXYZ(commands);
				case (int)ProCommands.TM_TmlPutInt:
					return this.TM_TmlPutInt(commands);
				case (int)ProCommands.TM_TmlPutDbl:
					return this.TM_TmlPutDbl(commands);
				case (int)ProCommands.TM_TmlPut4Dbl:
					return this.TM_TmlPut4Dbl(commands);
				case (int)ProCommands.TM_TmlPutString:
					return this.TM_TmlPutString(commands);
				case (int)ProCommands.TM_TmlPutXYZ:
					return this.TM_TmlPutXYZ(commands);
				case (int)ProCommands.TM_GetMaxObjects:
					return this.TM_GetMaxObjects(commands);
				case (int)ProCommands.TM_SetMaxObjects:
					return this.TM_SetMaxObjects(commands);
				case (int)ProCommands.TM_GetConversionFactors:
					return this.TM_GetConversionFactors(commands);
				case (int)ProCommands.TM_SetConversionFactors:
					return this.TM_SetConversionFactors(commands);
				case (int)ProCommands.TM_GetRecInfo:
					return this.TM_GetRecInfo(commands);
				case (int)ProCommands.TM_ValidRec:
					return this.TM_ValidRec(commands);
				case (int)ProCommands.TM_PutRecName:
					return this.TM_PutRecName(commands);
				case (int)ProCommands.TM_DeleteRecs:
					return this.TM_DeleteRecs(commands);
				case (int)ProCommands.TM_PlineAddCurveCp:
					return this.TM_PlineAddCurveCp(commands);
				case (int)ProCommands.TM_PlineGetCurveCp:
					return this.TM_PlineGetCurveCp(commands);
				case (int)ProCommands.TM_PlineGetCp:
					return this.TM_PlineGetCp(commands);
				case (int)ProCommands.TM_PlineAddCp:
					return this.TM_PlineAddCp(commands);
				case (int)ProCommands.TM_PlineMoveCp:
					return this.TM_PlineMoveCp(commands);
				case (int)ProCommands.TM_PlineCpCount:
					return this.TM_PlineCpCount(commands);
				case (int)ProCommands.TM_PlineGetHeader:
					return this.TM_PlineGetHeader(commands);
				case (int)ProCommands.TM_PlineSetHeader:
					return this.TM_PlineSetHeader(commands);
				case (int)ProCommands.TM_NewPlineRec:
					return this.TM_NewPlineRec(commands);
				case (int)ProCommands.TM_CreateXlineAtStation:
					return this.TM_CreateXlineAtStation(commands);
				case (int)ProCommands.TM_CreateXlinesAtHalPts:
					return this.TM_CreateXlinesAtHalPts(commands);
				case (int)ProCommands.TM_GetXSettings:
					return this.TM_GetXSettings(commands);
				case (int)ProCommands.TM_GetDtmInfo:
					return this.TM_GetDtmInfo(commands);
				case (int)ProCommands.TM_ComputeGradeVal:
					return this.TM_ComputeGradeVal(commands);
				case (int)ProCommands.TM_NewPolyseg:
					return this.TM_NewPolyseg(commands);
				case (int)ProCommands.TM_ComputePolysegRec:
					return this.TM_ComputePolysegRec(commands);
				case (int)ProCommands.TM_StationPolyseg:
					return this.TM_StationPolyseg(commands);
				case (int)ProCommands.TM_DeletePolyseg:
					return this.TM_DeletePolyseg(commands);
				case (int)ProCommands.TM_OffsetPolyseg:
					return this.TM_OffsetPolyseg(commands);
				case (int)ProCommands.TM_LinearizePolyseg:
					return this.TM_LinearizePolyseg(commands);
				case (int)ProCommands.TM_PolysegToRec:
					return this.TM_PolysegToRec(commands);
				case (int)ProCommands.TM_LocateStationOnPolyseg:
					return this.TM_LocateStationOnPolyseg(commands);
				case (int)ProCommands.TM_PolysegHead:
					return this.TM_PolysegHead(commands);
				case (int)ProCommands.TM_PolysegNode:
					return this.TM_PolysegNode(commands);
				case (int)ProCommands.TM_CopyPolyseg:
					return this.TM_CopyPolyseg(commands);
				case (int)ProCommands.TM_GetHeaderPolyseg:
					return this.TM_GetHeaderPolyseg(commands);
				case (int)ProCommands.TM_GetPointPolyseg:
					return this.TM_GetPointPolyseg(commands);
				case (int)ProCommands.TM_InsertPointPolyseg:
					return this.TM_InsertPointPolyseg(commands);
				case (int)ProCommands.TM_GetHalIndex:
					return this.TM_GetHalIndex(commands);
				case (int)ProCommands.TM_GetHal:
					return this.TM_GetHal(commands);
				case (int)ProCommands.TM_SaveHal:
					return this.TM_SaveHal(commands);
				case (int)ProCommands.TM_EditHal:
					return this.TM_EditHal(commands);
				case (int)ProCommands.TM_LengthToStationHal:
					return this.TM_LengthToStationHal(commands);
				case (int)ProCommands.TM_StationToLengthHal:
					return this.TM_StationToLengthHal(commands);
				case (int)ProCommands.TM_LocatePointPolysegHal:
					return this.TM_LocatePointPolysegHal(commands);
				case (int)ProCommands.TM_GetValIndex:
					return this.TM_GetValIndex(commands);
				case (int)ProCommands.TM_GetVal:
					return this.TM_GetVal(commands);
				case (int)ProCommands.TM_SaveVal:
					return this.TM_SaveVal(commands);
				case (int)ProCommands.TM_EditVal:
					return this.TM_EditVal(commands);
				case (int)ProCommands.TM_GetNumberEquations:
					return this.TM_GetNumberEquations(commands);
				case (int)ProCommands.TM_GetStationEquation:
					return this.TM_GetStationEquation(commands);
				case (int)ProCommands.TM_GetShape:
					return this.TM_GetShape(commands);
				case (int)ProCommands.TM_GetShapeHeader:
					return this.TM_GetShapeHeader(commands);
				case (int)ProCommands.TM_SetCurrPoly:
					return this.TM_SetCurrPoly(commands);
				case (int)ProCommands.TM_FindXsection:
					return this.TM_FindXsection(commands);
				case (int)ProCommands.TM_GetXDesign:
					return this.TM_GetXDesign(commands);
				case (int)ProCommands.TM_DeleteXsection:
					return this.TM_DeleteXsection(commands);
				case (int)ProCommands.TM_NumberXsections:
					return this.TM_NumberXsections(commands);
				case (int)ProCommands.TM_OpenXsections:
					return this.TM_OpenXsections(commands);
				case (int)ProCommands.TM_CloseXsections:
					return this.TM_CloseXsections(commands);
				case (int)ProCommands.TM_GetSitIndexXdesign:
					return this.TM_GetSitIndexXdesign(commands);
				case (int)ProCommands.TM_InitXsection:
					return this.TM_InitXsection(commands);
				case (int)ProCommands.TM_SetCurrXsection:
					return this.TM_SetCurrXsection(commands);
				case (int)ProCommands.TM_FreeXsection:
					return this.TM_FreeXsection(commands);
				case (int)ProCommands.TM_LocateStationRoadway:
					return this.TM_LocateStationRoadway(commands);
				case (int)ProCommands.TM_GetNumberRoad:
					return this.TM_GetNumberRoad(commands);
				case (int)ProCommands.TM_GetRoad:
					return this.TM_GetRoad(commands);
				case (int)ProCommands.TM_SaveRoad:
					return this.TM_SaveRoad(commands);
				case (int)ProCommands.TM_EditRoad:
					return this.TM_EditRoad(commands);
				case (int)ProCommands.TM_GetRoadway:
					return this.TM_GetRoadway(commands);
				case (int)ProCommands.TM_SaveRoadway:
					return this.TM_SaveRoadway(commands);
				case (int)ProCommands.TM_GetNumberSurfaces:
					return this.TM_GetNumberSurfaces(commands);
				case (int)ProCommands.TM_GetSurface:
					return this.TM_GetSurface(commands);
				case (int)ProCommands.TM_GetHeaderTemplate:
					return this.TM_GetHeaderTemplate(commands);
				case (int)ProCommands.TM_FindTemplate:
					return this.TM_FindTemplate(commands);
				case (int)ProCommands.TM_GetShapeinTemplate:
					return this.TM_GetShapeinTemplate(commands);

				// THESE SEEM TO BELONG TO PRO_POLYSEG
				case (int)ProCommands.PSEG_AzimuthRateOfPolyseg:
					return this.PSEG_AzimuthRateOfPolyseg(commands);
				case (int)ProCommands.PSEG_GetSegmentPolyseg:
					return this.PSEG_GetSegmentPolyseg(commands);
				case (int)ProCommands.PSEG_InsertNodePolyseg:
					return this.PSEG_InsertNodePolyseg(commands);
				case (int)ProCommands.PSEG_InsertPointPolyseg:
					return this.PSEG_InsertPointPolyseg(commands);
				case (int)ProCommands.PSEG_FormSegmentPolyseg:
					return this.PSEG_FormSegmentPolyseg(commands);
				case (int)ProCommands.PSEG_InsertArcPolyseg:
					return this.PSEG_InsertArcPolyseg(commands);

				// POLYTOPOINTERFACE COMMANDS
				case (int)ProCommands.TMO_GetPolyline:
					return this.TMO_GetPolyline(commands);
				case (int)ProCommands.TMO_InitStations:
					return this.TMO_InitStations(commands);
				case (int)ProCommands.TMO_GetXSection:
					return this.TMO_GetXSection(commands);
				case (int)ProCommands.TMO_GetXSectionSegments:
					return this.TMO_GetXSectionSegments(commands);
				case (int)ProCommands.TMO_GetTemplateTieSlope:
					return this.TMO_GetTemplateTieSlope(commands);
				case (int)ProCommands.TMO_GetTemplateTieSlopeSegments:
					return this.TMO_GetTemplateTieSlopeSegments(commands);
				case (int)ProCommands.TMO_CreateTemplateAtStation:
					return this.TMO_CreateTemplateAtStation(commands);
				case (int)ProCommands.TMO_MarshalPolysegHeader:
					return this.TMO_MarshalPolysegHeader(commands);
				case (int)ProCommands.TMO_MarshalPolysegNode:
					return this.TMO_MarshalPolysegNode(commands);
				case (int)ProCommands.TMO_SaveProToFile:
					return this.TMO_SaveProToFile(commands);

				// TEMPLATE EDITOR COMMANDS
				case (int)ProCommands.TE_Dispose:
					return this.TE_Dispose(commands);
				case (int)ProCommands.TE_TemplateEditor1:
					return this.TE_TemplateEditor1(commands);
				case (int)ProCommands.TE_TemplateEditor2:
					return this.TE_TemplateEditor2(commands);
				case (int)ProCommands.TE_GetNumberOfFinishedGradeTemplates:
					return this.TE_GetNumberOfFinishedGradeTemplates(commands);
				case (int)ProCommands.TE_GetFinishedGradeTemplateStation:
					return this.TE_GetFinishedGradeTemplateStation(commands);
				case (int)ProCommands.TE_GetFirstTemplateStation:
					return this.TE_GetFirstTemplateStation(commands);
				case (int)ProCommands.TE_GetNextTemplateStation:
					return this.TE_GetNextTemplateStation(commands);
				case (int)ProCommands.TE_GetPreviousTemplateStation:
					return this.TE_GetPreviousTemplateStation(commands);
				case (int)ProCommands.TE_FinishedGradeTemplateExists:
					return this.TE_FinishedGradeTemplateExists(commands);
				case (int)ProCommands.TE_InsertNode:
					return this.TE_InsertNode(commands);
				case (int)ProCommands.TE_DeleteNode:
					return this.TE_DeleteNode(commands);
				case (int)ProCommands.TE_DeleteTemplate:
					return this.TE_DeleteTemplate(commands);
				case (int)ProCommands.TE_DeleteNodes:
					return this.TE_DeleteNodes(commands);
				case (int)ProCommands.TE_Reset:
					return this.TE_Reset(commands);
				case (int)ProCommands.TE_CopySide:
					return this.TE_CopySide(commands);
				case (int)ProCommands.TE_GetCutFillSlopes:
					return this.TE_GetCutFillSlopes(commands);
				case (int)ProCommands.TE_SaveCutTieSlopes:
					return this.TE_SaveCutTieSlopes(commands);
				case (int)ProCommands.TE_m_roadwayIndex:
					return this.TE_m_roadwayIndex(commands);
				case (int)ProCommands.TE_m_finishedGradeType:
					return this.TE_m_finishedGradeType(commands);
				case (int)ProCommands.TE_m_templateFileExt:
					return this.TE_m_templateFileExt(commands);
				case (int)ProCommands.TE_ExportTemplate:
					return this.TE_ExportTemplate(commands);
				case (int)ProCommands.TE_ImportTemplate:
					return this.TE_ImportTemplate(commands);
				case (int)ProCommands.TE_UpdateName:
					return this.TE_UpdateName(commands);
				case (int)ProCommands.TE_TemplateName:
					return this.TE_TemplateName(commands);
				case (int)ProCommands.TE_GetNodeIndexOnSide:
					return this.TE_GetNodeIndexOnSide(commands);
				case (int)ProCommands.TE_GetNodeCountForSide:
					return this.TE_GetNodeCountForSide(commands);
				// Exit is handled like any other id, so it still produces a reply for the client
				// after the exit callback has run.
				case (int)ProCommands.Exit:
					return this.Exit(commands);
			}
			// Any id not matched above falls through to here. The caller receives null instead of
			// a reply buffer and must check for it before sending anything back.
			return null;
		}

		#region ImplementedCommands

		/// <summary>
		/// Acts as a handshake that touches no engine state. It builds the reply from the request
		/// and reports return code 1, so the client can see that the server is answering before it
		/// sends engine commands.
		/// </summary>
		protected byte[] Initialize(byte[] commands)
		{
			IPCCommand cmd = new IPCCommand((int)ProCommands.Initialize, commands);
			return cmd.OutputToClient(1);
		}

		protected byte[] Exit(byte[] commands)
		{
			// OnExit is a public delegate field that may hold nothing, so it is only invoked when
			// something has been attached.
			if (null != OnExit)
				OnExit();
			IPCCommand cmd = new IPCCommand((int)ProCommands.Exit, commands);
			// Like Initialize, the reply always carries return code 1 and does not report what the
			// exit callback did.
			return cmd.OutputToClient(1);
		}

		/// <summary>
		/// Equivalent to the DLL function Pro_ContextCreate.
		/// </summary>
		/// <param name="commands">
		/// Command input:
		/// 0: (int) context handle (input/output)
		/// </param>
		/// <returns></returns>
		public byte[] TM_ContextCreate(byte[] commands)
		{
			IPCCommand cmdOut = new IPCCommand((int)ProCommands.TM_ContextCreate, commands);
			// Slot 0 is read before the call and written back after it. The value the engine
			// leaves in the by-ref handle therefore replaces what the client sent, and the client
			// reads the new handle from the same slot of the reply.
			int contextHandle = cmdOut.GetInt(0);
			int retCode = EngineInterop.TM_ContextCreate(ref contextHandle);
			cmdOut.SetInt(0, contextHandle);
			// The reply carries both the updated slot values and the engine's return code. The
			// client needs the code to tell whether the handle in slot 0 is meaningful.
			return cmdOut.OutputToClient(retCode);
		}

		/// <summary>
		/// Equivalent to the DLL function Pro_ContextDestroy.
		/// </summary>
		/// <param name="commands">
		/// Command input:
		/// 0: (int) context handle
		/// </param>
		/// <returns></returns>
		public byte[] TM_ContextDestroy(byte[] commands)
		{
			IPCCommand cmdOut = new IPCCommand((int)ProCommands.TM_ContextDestroy, commands);
			int contextHandle = cmdOut.GetInt(0);
			// The handle is passed by value and nothing is written back. The reply holds only the
			// return code and whatever the request already contained.
			int retCode = EngineInterop.TM_ContextDestroy(contextHandle);
			return cmdOut.OutputToClient(retCode);
		}

		/// <summary>
		/// Equivalent to the DLL function Pro_ReadProject.
		/// </summary>
		/// <param name="commands">
		/// Command Input:
		/// 0: (byte[]) filename
		/// 1: (int) context handle
		/// </param>
		/// <returns></returns>
		public byte[] TM_ReadProject(byte[] commands)
		{
			IPCCommand cmdOut = new IPCCommand((int)ProCommands.TM_ReadProject, commands);
			byte[] filename = cmdOut.GetByteArray(0);
			int contextHandle = cmdOut.GetInt(1);
			// The filename travels as raw bytes, so any encoding or terminator is whatever the
			// client packed. The context handle is passed by ref, so the engine may replace it.
			int retCode = EngineInterop.TM_ReadProject(filename, ref contextHandle);
			// Both slots are written back after the call, in the same indices they were read from.
			// The reply therefore reflects the array contents and handle value as they stand once
			// the engine returns.
			cmdOut.SetByteArray(0, filename);
			cmdOut.SetInt(1, contextHandle);
			return cmdOut.OutputToClient(retCode);
		}

		/// <summary>
		/// Equivalent to the DLL function Pro_CloseProject.
		/// </summary>
		/// <param name="commands"></param>
		/// <returns></returns>
		public byte[] TM_CloseProject(byte[] commands)
		{
			IPCCommand cmdOut = new IPCCommand((int)ProCommands.TM_CloseProject, commands);
			// The engine call takes no arguments. The request is wrapped only so that a reply
			// buffer in the same layout can be built around the return code.
			int retCode = EngineInterop.TM_CloseProject();
			return cmdOut.OutputToClient(retCode);
		}

		/// <summary>
		/// Equivalent to the DLL Method Pro_GetLayerIndex.
		/// </summary>
		/// <param name="commands">
		/// Command Inputs:
		/// 0) (byte[]) layer name
		/// 1) (int) layer index
		/// </param>
		/// <returns></returns>
		public byte[] TM_GetLayerIndex(byte[] commands)
		{
			IPCCommand cmdOut = new IPCCommand((int)ProCommands.TM_GetLayerIndex, commands);
			byte[] layerName = cmdOut.GetByteArray(0);
			int layerIndx = cmdOut.GetInt(1);
			// The layer name is input and the index is passed by ref, so the index the engine
			// finds replaces the client's value in slot 1. For example, a request with slot 1 set
			// to 0 comes back holding the index the engine wrote.
			int retCode = EngineInterop.TM_GetLayerIndex(layerName, ref layerIndx);
			cmdOut.SetByteArray(0, layerName);
			cmdOut.SetInt(1, layerIndx);
			return cmdOut.OutputToClient(retCode);
		}

		/// <summary>
		/// Equivalent to the DLL function Pro_GetCurrentLayer
		/// </summary>
		/// <param name="commands">
		/// Command Input:
		/// 0: (byte[]) layer name
		/// </param>
		/// <returns></returns>
		public byte[] TM_GetCurrentLayer(byte[] commands)
		{
			IPCCommand cmdOut = new IPCCommand((int)ProCommands.TM_GetCurrentLayer, commands);
			byte[] layerName = cmdOut.GetByteArray(0);
			// The name array is passed without ref, so the engine can only report the current
			// layer by filling the array it is given. The array's length is whatever the client
			// sent, and that is the space available for the returned name.
			int retCode = EngineInterop.TM_GetCurrentLayer(layerName);
			// Writing the array back into slot 0 is what carries the name to the client. Without
			// this step the reply would still hold the client's original bytes.
			cmdOut.SetByteArray(0, layerName);
			return cmdOut.OutputToClient(retCode);
		}

		/// <summary>
		/// Equivalent to the DLL function Pro_SetCurrentLayer.
		/// </summary>
		/// <param name="commands">
		/// Command Input:
		/// 0: (byte[]) layer name
		/// </param>
		/// <returns></returns>
		public byte[] TM_SetCurrentLayer(byte[] commands)
		{
			IPCCommand cmdOut = new IPCCommand((int)ProCommands.TM_SetCurrentLayer, commands);
			byte[] layerName = cmdOut.GetByteArray(0);
			// Uses the same byte-array layout as the getter. Slot 0 is written back after the call
			// even though here it is an input, which keeps the reply layout identical to the
			// request.
			int retCode = EngineInterop.TM_SetCurrentLayer(layerName);
			cmdOut.SetByteArray(0, layerName);
			return cmdOut.OutputToClient(retCode);
		}

		/// <summary>
		/// Equivalent to the DLL function Pro_GetUnits.
		/// </summary>
		/// <param name="commands">
		/// Command Input:
		/// 0: (int) unit setting index
		/// </param>
		/// <returns></returns>
		public byte[] TM_GetUnits(byte[] commands)
		{
			IPCCommand cmdOut = new IPCCommand((int)ProCommands.TM_GetUnits, commands);
			int unitIndex = cmdOut.GetInt(0);
			// The unit setting index is passed by ref. Slot 0 in the reply holds whatever value
			// the engine leaves there, not necessarily the one the client sent.
			int retCode = EngineInterop.TM_GetUnits(ref unitIndex);
			cmdOut.SetInt(0, unitIndex);
			return cmdOut.OutputToClient(retCode);
		}

		/// <summary>
		/// Equivalent to the DLL function Pro_GetProjectUnits.
		/// </summary>
		/// <param name="commands">
		/// Command Input:
		/// 0: (int) unit label index
		/// 1: (int[]) unit labels
		/// 2: (int[]) unit status
		/// </param>
		/// <returns></returns>
		public byte[] TM_GetProjectUnits(byte[] commands)
		{
			IPCCommand cmdOut = new IPCCommand((int)ProCommands.TM_GetProjectUnits, commands);
			int unitLabelIndex = cmdOut.GetInt(0);
			// Both arrays arrive with the sizes the client chose. The engine fills them in place,
			// so the client must send arrays large enough for everything the engine writes.
			int[] unitLabels = cmdOut.GetIntArray(1);
			int[] unitStatus = cmdOut.GetIntArray(2);
			int retCode = EngineInterop.TM_GetProjectUnits(ref unitLabelIndex, unitLabels, unitStatus);
			// All three slots are written back, the int from the by-ref variable and the arrays as
			// the engine left them. The reply's slot layout matches the request's, so the client
			// reads results at the indices it used to send them.
			cmdOut.SetInt(0, unitLabelIndex);
			cmdOut.SetIntArray(1, unitLabels);
			cmdOut.SetIntArray(2, unitStatus);
			return cmdOut.OutputToClient(retCode);
		}

		/// <summary>
		/// Equivalent to the DLL function Pro_SetProjectUnits.
		/// </summary>
		/// <param name="commands">
		/// Commands Input:
		/// 0: (int) unit label index
		/// 1: (int[]) unit labels
		/// 2: (int[]) unit status
		/// </param>
		/// <returns></returns>
		public byte[] TM_SetProjectUnits(byte[] commands)
		{
			IPCCommand cmdOut = new IPCCommand((int)ProCommands.TM_SetProjectUnits, commands);
			int unitLabelIndex = cmdOut.GetInt(0);
			int[] unitLabels = cmdOut.GetIntArray(1);
			int[] unitStatus = cmdOut.GetIntArray(2);
			// Here the label index is passed by value, unlike the getter's by-ref. Slot 0 is
			// therefore not written back and keeps the client's original value in the reply.
			int retCode = EngineInterop.TM_SetProjectUnits(unitLabelIndex, unitLabels, unitStatus);
			// The arrays are still written back after the call. The reply shows their contents as
			// they stand once the engine returns, in slots 1 and 2 as in the request.
			cmdOut.SetIntArray(1, unitLabels);
			cmdOut.SetIntArray(2, unitStatus);
			return cmdOut.OutputToClient(retCode);
		}
		#endregion
	}
}
