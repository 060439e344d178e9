/*
 * Provides server-side IPC handlers that read roadway geometry from the engine through
 * EngineInterop, and copy raw polyseg structures from unmanaged memory into managed objects. A
 * cross-section is built by first reading the design at a station, then resolving the station to a
 * length and azimuth, then passing a plane at that point to BuildPolylines or BuildPolyline.
 * Tie-slope data is a two-call protocol: TMO_GetTemplateTieSlope stores the split polylines in the
 * shared PolylineSegments field and returns their count, and TMO_GetTemplateTieSlopeSegments then
 * returns one of them by index. Polyseg handles arrive as ints and are used directly as unmanaged
 * addresses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Brimeto.Notelib;
using Brimeto.SCS900.Data.ProData;
using Brimeto.SCS900.Framework.Data;
using LinearType = Brimeto.SCS900.Data.ProData.TMFormatUnits.LinearType;
using PolysegAPIConstants = Brimeto.SCS900.Data.ProData.PolysegAPIConstants;
using tmPOINT3D = Brimeto.SCS900.Data.ProData.P3EngVcAPIContants.tmPOINT3D;

namespace ProDataIPC
{
  public partial class ProDataServerModel
  {
    #region Private Functions

    private bool TryResolveSectionPoint(int iHal, int iHalPolyseg, double dStation, int iRoadway, out double dLength, out double dAzimuth)
    {
      // Both outputs are preset to -9.99e+27 so that every early return leaves that value in them
      // rather than a partial result.
      dLength = -9.99e+27;
      dAzimuth = -9.99e+27;

      int segment = 0;
      var point = default(tmPOINT3D);
      double newStation = 0;
      double directionX = 0;
      double directionY = 0;
      double length = 0;

      // The station is first turned into a length along the horizontal alignment, and that length
      // is then located on the alignment polyseg; either engine call returning nonzero aborts.
      if (EngineInterop.TM_StationToLengthHal(dStation, iRoadway, iHal, ref length) != 0)
        return (false);

      if (EngineInterop.TM_LocateStationOnPolyseg(iHalPolyseg, length, ref segment, ref point, ref newStation, ref directionX, ref directionY) != 0)
        return (false);

      // The azimuth is the direction from the origin toward the returned direction vector
      // (directionX, directionY), so only the vector's direction matters, not its length.
      var origin = new NLLocation(0, 0);

      origin.Inverse(new NLLocation(directionX, directionY), out dAzimuth);

      // The length stays in engine units here; TryBuildCrossSection converts it to meters after
      // this call.
      dLength = length;

      return (true);
    }

    private bool TryBuildCrossSection(LinearType unitType, int iHal, int iHalPolyseg, double dStation, int iRoadway,
      bool bMultiplePolylines, bool bSkipPointCode, out double dLength, out NLLocation loc, out double dAzimuth, out List<PRO_XSECTION_POLYLINE_INTERNAL> pplines)
    {
      dLength = -9.99e+27;
      loc = NLLocation.GetInvalidLoc();
      dAzimuth = -9.99e+27;
      pplines = new List<PRO_XSECTION_POLYLINE_INTERNAL>();

      int xsection = 0;
      int polyseg = 0;

      // The engine cross-section is released in the finally block, so every return after a
      // successful init frees it.
      if (EngineInterop.TM_InitXsection(ref xsection) != 0)
        return (false);

      try
      {
        double xgrid = 0;
        double ygrid = 0;
        // Outputs this method ignores are sent to shared dummy variables; only xgrid, ygrid and
        // polyseg are used afterwards.
        double unused = 0;
        int info1 = 0;
        int info2 = 0;
        int info3 = 0;
        int info4 = 0;
        int info5 = 0;
        int info6 = 0;
        int info7 = 0;
        int info8 = 0;
        int info9 = 0;
        int info10 = 0;
        int info11 = 0;

        // This scratch buffer is freed on both the failure and success paths before anything else
        // can return.
        var cache = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)) * 25);

        if (EngineInterop.TM_GetXDesign(dStation, xsection, iRoadway, 1, 0, ref xgrid, ref ygrid, ref unused, ref unused,
              ref info1, ref info2, ref info3, ref info4, ref info5, ref info6, ref info7, ref info8, ref info9, ref polyseg, ref info10, ref info11, cache) != 0)
        {
          Marshal.FreeHGlobal(cache);
          Trace.WriteLine(XorTextTransform.ApplyXor("", 62863));
          return (false);
        }

        Marshal.FreeHGlobal(cache);

        double headerValue = 0;
        int headerFlag = 0;
        int pointCount = 0;

        // headerValue and headerFlag take every header output as a throwaway; only pointCount is
        // checked.
        if (EngineInterop.TM_GetHeaderPolyseg(polyseg, ref headerValue, ref headerValue, ref headerValue, ref headerValue, ref headerValue,
              ref headerFlag, ref pointCount, ref headerFlag, ref headerFlag, ref headerFlag, ref headerFlag) != 0)
          return (false);

        if (pointCount < 1)
          return (false);

        // The design grid point becomes the cross-section origin in meters, and it is set before
        // the station is resolved so that loc is valid even if that step fails.
        loc = new NLLocation(TpUnitsApi.TpUnitsToMeters(xgrid, unitType), TpUnitsApi.TpUnitsToMeters(ygrid, unitType));

        if (!TryResolveSectionPoint(iHal, iHalPolyseg, dStation, iRoadway, out dLength, out dAzimuth))
          return (false);

        dLength = TpUnitsApi.TpUnitsToMeters(dLength, unitType);

        var planeTransform = new CPBasedXSectionPlane(loc, dAzimuth, false);

        // The caller's flag decides whether the polyline builder producing several polylines or a
        // single one is used; both receive the same meter-based length and plane.
        if (bMultiplePolylines)
        {
          if (BuildPolylines(unitType, xsection, polyseg, dLength, planeTransform, bSkipPointCode, ref pplines))
            return (true);

          return (false);
        }

        if (BuildPolyline(unitType, xsection, polyseg, dLength, planeTransform, bSkipPointCode, ref pplines))
          return (true);

        return (false);
      }
      finally
      {
        EngineInterop.TM_FreeXsection(xsection);
      }
    }

    private bool TryReadPolysegs(LinearType linearUnits, int polyseg, out List<List<PRO_LOCATION>> listPolylines)
    {
      // listPolylines stays null when the header has fewer than two nodes, and is otherwise a
      // list, possibly empty, when false is returned.
      listPolylines = null;

      var header = new PolysegAPIConstants.POLYSEG_HEADER();
      var headerPtr = new IntPtr(polyseg);

      //Copy the unmanaged structure to the managed local copy of the header structure.
      Marshal.PtrToStructure(headerPtr, header);

      if (header.n < 2)
        return (false);

      listPolylines = new List<List<PRO_LOCATION>>();

      var listCoords = new List<PRO_LOCATION>();
      var nodePtr = new IntPtr(header.first);

      // The nodes are walked as a linked list through next until a zero address; every coordinate
      // is converted to meters before use.
      while (nodePtr != IntPtr.Zero)
      {
        var node = new PolysegAPIConstants.POLYSEG_NODE();
        Marshal.PtrToStructure(nodePtr, node);

        var status = new PolysegAPIConstants.POLYSEG_STATUS();
        status.Init(node.status);

        double x = TpUnitsApi.TpUnitsToMeters(node.point.x, linearUnits);
        double y = TpUnitsApi.TpUnitsToMeters(node.point.y, linearUnits);
        double z = TpUnitsApi.TpUnitsToMeters(node.point.z, linearUnits);

        if (status.visible == 1)
        {
          var coord = new PRO_LOCATION();
          coord.X = x;
          coord.Y = y;
          coord.Z = z;
          listCoords.Add(coord);
        }
        else
        {
          if (listCoords.Count > 0)
          {
            var coord = new PRO_LOCATION();
            coord.X = x;
            coord.Y = y;
            coord.Z = z;
            listCoords.Add(coord);
            listPolylines.Add(listCoords);
            listCoords = new List<PRO_LOCATION>();
          }
        }

        nodePtr = new IntPtr(node.next);
      }

      // A trailing run is kept only with at least two points. For example, with nodes visible A,
      // visible B, hidden C, visible D, the result is one polyline [A, B, C], and [D] is
      // discarded.
      if (listCoords.Count > 1)
        listPolylines.Add(listCoords);

      if (listPolylines.Count < 1)
        return (false);

      return (true);
    }

    private bool TrySearchPolysegAtStation(int targetPolyseg, int alignment, int comparePolyseg, double dTieRef, double clStation, double offset, ref bool sloped)
    {
      // The sloped value passed in by the caller is always overwritten here.
      sloped = false;

      var header = new PolysegAPIConstants.POLYSEG_HEADER();

      //Copy the unmanaged structure to the managed local copy of the header structure
      Marshal.PtrToStructure(new IntPtr(alignment), header);

      var compareHeader = new PolysegAPIConstants.POLYSEG_HEADER();

      Marshal.PtrToStructure(new IntPtr(comparePolyseg), compareHeader);

      // When the alignment and compare polysegs have different node counts, nothing is inserted
      // and the method reports success with sloped false.
      if (header.n != compareHeader.n)
        return (true);

      var nodePtr = new IntPtr(header.first);
      var compareNodePtr = new IntPtr(compareHeader.first);

      sloped = true;

      // sloped is already true at this point, so a non-positive target yields false with sloped
      // true.
      if (targetPolyseg <= 0)
        return (false);

      int previousNode = 0;
      int newNode = 0;
      string stationStr = string.Empty;
      int status = 0;

      while (nodePtr != IntPtr.Zero)
      {
        var node = new PolysegAPIConstants.POLYSEG_NODE();
        Marshal.PtrToStructure(nodePtr, node);

        PolysegAPIConstants.POLYSEG_NODE compareNode = null;

        if (compareNodePtr != IntPtr.Zero)
        {
          compareNode = new PolysegAPIConstants.POLYSEG_NODE();
          Marshal.PtrToStructure(compareNodePtr, compareNode);
        }

        double newX = node.point.x;
        double newY = node.point.y;

        // While the compare list still has nodes, each x and y is blended by
        // NLMath.LinearInterpolate from dTieRef, clStation and offset and the matching compare
        // node; otherwise the alignment point is used as is.
        if (compareNode != null)
        {
          newX = NLMath.LinearInterpolate(dTieRef, clStation, offset, node.point.x, compareNode.point.x);
          newY = NLMath.LinearInterpolate(dTieRef, clStation, offset, node.point.y, compareNode.point.y);
        }

        // Each inserted point chains after the previously inserted node, starting from node 0; any
        // engine failure stops the walk and returns false, leaving points already inserted in the
        // target.
        if (EngineInterop.InsertPolysegPointText(newX, newY, 0, targetPolyseg, previousNode, 1, 22, 0, 0, 0, 0, stationStr, ref newNode, ref status) != 0)
          return (false);

        previousNode = newNode;
        newNode = 0;

        nodePtr = new IntPtr(node.next);

        if (compareNode != null)
          compareNodePtr = new IntPtr(compareNode.next);
      }

      return (true);
    }

    #endregion

    #region Functions

    public byte[] TMO_GetTemplateTieSlope(byte[] commands)
    {
      LinearType linearType = default(LinearType);
      int polyseg = 0;
      bool tieSlopeOutput;

      IPCCommand cmd = new IPCCommand((int)ProCommands.TMO_GetTemplateTieSlope, commands);
      linearType = (LinearType)cmd.GetInt(0);
      polyseg = cmd.GetInt(1);
      // PolylineSegments is reset here and then filled, so TMO_GetTemplateTieSlopeSegments only
      // sees data from the latest call of this method.
      PolylineSegments = null;
      tieSlopeOutput = TryReadPolysegs(linearType, polyseg, out PolylineSegments);
      // Slot 2 carries the polyline count, 0 on failure; the client can then ask for segments with
      // indexes 0 to count minus 1.
      if (tieSlopeOutput)
        cmd.SetInt(2, PolylineSegments.Count);
      else
        cmd.SetInt(2, 0);
      return cmd.OutputToClient(1);
    }

    public byte[] TMO_GetTemplateTieSlopeSegments(byte[] commands)
    {
      int index = 0;
      IPCCommand cmd = new IPCCommand((int)ProCommands.TMO_GetTemplateTieSlopeSegments, commands);
      index = cmd.GetInt(0);
      // The index comes straight from the client and is used without a range check against
      // PolylineSegments.
      cmd.SetLocationArray(1, PolylineSegments[index].ToArray());
      return cmd.OutputToClient(1);
    }

    public byte[] TMO_CreateTemplateAtStation(byte[] commands)
    {
      IPCCommand cmd = new IPCCommand((int)ProCommands.TMO_CreateTemplateAtStation, commands);

      var targetPolyseg = cmd.GetInt(0);
      var alignment = cmd.GetInt(1);
      var comparePolyseg = cmd.GetInt(2);
      var dTieRef = cmd.GetDouble(3);
      var clStation = cmd.GetDouble(4);
      var offset = cmd.GetDouble(5);
      var sloped = cmd.GetBool(6);
      var buildSlopeRays = TrySearchPolysegAtStation(
              targetPolyseg,
              alignment,
              comparePolyseg,
              dTieRef,
              clStation,
              offset,
              ref sloped);
      cmd.SetBool(6, sloped);
      // The status is 0 when the helper returned true and -1 otherwise, and slot 6 carries back
      // the updated sloped flag in either case.
      return (cmd.OutputToClient(buildSlopeRays ? 0 : -1));
    }

    /// <summary>
    /// Marshall all the individual nodes in a structure.
    /// </summary>
    /// <param name="commands">
    /// Pointer to a buffer containing the command and its parameters.
    /// </param>
    /// <returns>
    /// Arguments for the commands
    /// </returns>
    public byte[] TMO_MarshalPolysegNode(byte[] commands)
    {
      // Decode the input parameter
      IPCCommand cmd = new IPCCommand((int)ProCommands.TMO_MarshalPolysegNode, commands);

      int position = cmd.GetInt(0);
      PolysegAPIConstants.POLYSEG_NODE node;
      //Parameters setup
      node = cmd.GetPolysegNode(1);
      // The int in slot 0 is taken as an unmanaged address, and the node read from there
      // overwrites the object decoded from slot 1 before it is sent back.
      Marshal.PtrToStructure(new IntPtr(position), node);
      cmd.SetPolysegNode(1, node);
      return cmd.OutputToClient(0);
    }

    /// <summary>
    /// Marshall the header of the polysegment line structure.
    /// </summary>
    /// <param name="commands">
    /// Pointer to a buffer containing the command and its parameters.
    /// </param>
    /// <returns>
    /// Arguments for the commands
    /// </returns>
    public byte[] TMO_MarshalPolysegHeader(byte[] commands)
    {
      // Decode the input parameter
      var cmd = new IPCCommand((int)ProCommands.TMO_MarshalPolysegHeader, commands);

      int position = cmd.GetInt(0);

      PolysegAPIConstants.POLYSEG_HEADER polysegHead;

      //Parameters setup
      polysegHead = cmd.GetPolysegHeader(1);
      // Same pattern as the node handler: the header at the given address is copied over the
      // decoded object and returned in slot 1.
      Marshal.PtrToStructure(new IntPtr(position), polysegHead);
      cmd.SetPolysegHeader(1, polysegHead);

      return cmd.OutputToClient(0);
    }
    #endregion
  }
}
