/*
 * Builds cross-section polylines for a client request and hands their points and segments back
 * through IPC. TMO_GetXSection decodes the request and calls TryBuildCrossSection, which fills the
 * class's polylines member. It then converts each polyline for the reply. TMO_GetXSectionSegments
 * reads that same member by index, so it returns useful data only after a successful
 * TMO_GetXSection. BuildPolylines and BuildPolyline walk a polyseg node by node and map each point
 * onto the map plane. The first groups points by roadway, offset, side and point type; the second
 * puts every point into one polyline. The pointCode, segmentNameBuffer and dataBuffer members are
 * reused as scratch buffers for every node.
 */
using System;
using System.Collections.Generic;
using Brimeto.Notelib;
using Brimeto.SCS900.Data.ProData;
using Brimeto.SCS900.Data.ProData.TMFormatUnits;
using Brimeto.SCS900.Framework.Data;

namespace ProDataIPC
{
    public partial class ProDataServerModel
    {
        /// <summary>
        /// Reads the request slots in order: 0 unit, 1 and 2 ids, 3 displayed station, 4 roadway, 5
        /// and 6 flags, 7 plane station, 8 to 11 location and bearing. It answers in slots 7 to 13
        /// of the same container and returns status 0 on success, -1 otherwise.
        /// </summary>
        public byte[] TMO_GetXSection(byte[] commands)
        {
            IPCCommand dataContainer = new IPCCommand((int)ProCommands.TMO_GetXSection, commands);
            LinearType linearUnit = (LinearType)dataContainer.GetInt(0);
            int hal = dataContainer.GetInt(1);
            int halPolyseg = dataContainer.GetInt(2);
            double displayedStation = dataContainer.GetDouble(3);
            int roadway = dataContainer.GetInt(4);
            bool multiplePolylines = dataContainer.GetBool(5);
            bool skipPointCode = dataContainer.GetBool(6);
            double xSectionPlaneStation = dataContainer.GetDouble(7);
            NLLocation startPt;
            dataContainer.GetDouble(8);
            dataContainer.GetDouble(9);
            dataContainer.GetDouble(10);
            double bearing = dataContainer.GetDouble(11);
            // The build result fills polylines, which later calls to TMO_GetXSectionSegments index
            // into.
            bool isSuccess = TryBuildCrossSection(linearUnit, hal, halPolyseg, displayedStation, roadway, multiplePolylines, skipPointCode, out xSectionPlaneStation, out startPt, out bearing, out polylines);
            PRO_XSECTION_POLYLINE[] tmPPlines = new PRO_XSECTION_POLYLINE[polylines.Count];
            for (int i = 0; i < tmPPlines.Length; i++)
            {
                tmPPlines[i] = new PRO_XSECTION_POLYLINE(polylines[i]);
            }
            // Slots 7 and 11 are input slots reused for the output, so the reply overwrites what
            // the client sent there.
            dataContainer.SetDouble(7, xSectionPlaneStation);
            dataContainer.SetDouble(8, startPt.x);
            dataContainer.SetDouble(9, startPt.y);
            dataContainer.SetDouble(10, startPt.z);
            dataContainer.SetDouble(11, bearing);
            // Slot 12 tells the client whether any polyline exists, apart from the status code.
            dataContainer.SetBool(12, polylines.Count > 0);
            dataContainer.SetProXSectionPolylineArray(13, tmPPlines);
            return dataContainer.OutputToClient(isSuccess ? 0 : -1); 
        }

        /// <summary>
        /// Returns the segments of one polyline from the last TMO_GetXSection result. Status is 1
        /// on success and -1 when there is no result or the index in slot 0 is outside 0..Count-1.
        /// </summary>
        public byte[] TMO_GetXSectionSegments(byte[] commands)
        {
            IPCCommand dataContainer = new IPCCommand((int)ProCommands.TMO_GetXSectionSegments, commands);
            int plineId = dataContainer.GetInt(0);
            if (polylines == null || plineId < 0 || plineId >= polylines.Count)
            {
                return dataContainer.OutputToClient(-1);
            }
            dataContainer.SetProXSectionSegmentArray(1, polylines[plineId].Segments);
            return dataContainer.OutputToClient(1); 
        }

        /// <summary>
        /// Walks every node of the polyseg from head to tail and files each point into a polyline
        /// keyed by roadway, offset index, side and point type. It returns false when the polyseg
        /// has no head node or any node is an arc. Polylines added before an arc is found stay in
        /// tmPolyLines. lastPline, lastSide, lastRoadway and lastPt carry the previous node's
        /// state, so decisions for a node depend on the nodes before it.
        /// </summary>
        private bool BuildPolylines(LinearType linearUnit, int modelID, int polysegID, double displayedSta, CPBasedXSectionPlane sxPlane, bool skipPointCode, ref List<PRO_XSECTION_POLYLINE_INTERNAL> tmPolyLines)
        {
            int headNode = 0;
            int tailNode = 0;
            EngineInterop.TM_PolysegHead(polysegID, ref headNode, ref tailNode);
            if (headNode == 0)
            {
                return false;
            }
            int prevNode = 0;
            int node = headNode;
            Dictionary<ulong, PRO_XSECTION_POLYLINE_INTERNAL> plinesByKey = new Dictionary<ulong, PRO_XSECTION_POLYLINE_INTERNAL>();
            PRO_XSECTION_POLYLINE_INTERNAL lastPline = new PRO_XSECTION_POLYLINE_INTERNAL(false);
            int lastSide = 0;
            int lastRoadway = 0;
            NLLocation lastPt = null;
            while (node != 0)
            {
                int unused = 0;
                int nodeType = 0;
                int nextNode = 0;
                double x = 0, y = 0, z = 0, extra = 0;
                // Fills the shared pointCode buffer for this node; the coordinates it returns are
                // then overwritten by TM_PolysegNode, which also yields the node type and the next
                // node.
                EngineInterop.TM_GetPointPolyseg(polysegID, node, 0x0100, ref x, ref y, ref z, ref unused, ref unused, ref unused, ref unused, ref unused, ref unused, pointCode);
                EngineInterop.TM_PolysegNode(node, ref nodeType, ref unused, ref unused, ref unused, ref unused, ref unused, ref prevNode, ref nextNode, ref x, ref y, ref z, ref extra);
                if (nodeType == PolysegAPIConstants.SEGMENT_ARC)
                {
                    return false;
                }

                // Raw engine coordinates are in the request's linear unit and are converted to
                // meters before mapping.
                double stationFromStart = TpUnitsApi.TpUnitsToMeters(x, linearUnit);
                double xOffset = TpUnitsApi.TpUnitsToMeters(y, linearUnit);
                double yOffset = TpUnitsApi.TpUnitsToMeters(z, linearUnit);

                NLLocation xSecPlanes = new NLLocation(stationFromStart, xOffset, yOffset);
                sxPlane.MapXSectionPtOntoMap(xSecPlanes, out NLLocation newPt);

                int designIndex, roadwayID, side, elementIndex, templateID, offsetIndex, shapeNo, shapeHandle, shapeCount;
                int pointType = -1;
                // Header decoding gives the design, roadway, side, template and offset indices;
                // pointType stays -1 when no header is read, and -1 selects the roadway-only
                // polyline constructor below.
                if (ReadHeader(modelID, polysegID, node, ref segmentNameBuffer, out designIndex, out roadwayID, out side, out elementIndex, out templateID, out offsetIndex, out shapeNo, out shapeHandle, out shapeCount))
                {
                    pointType = DecodeBlock(shapeNo, shapeHandle, ref dataBuffer);
                }
                // A negative side falls back to the sign of the raw x value: 0 for negative x, 1
                // otherwise.
                if (side < 0)
                {
                    side = x < 0 ? 0 : 1;
                }

                PRO_XSECTION_POINT xSectionPlaneNewPt = new PRO_XSECTION_POINT(
                    newPt.x, newPt.y, newPt.z,
                    skipPointCode ? null : pointCode,
                    displayedSta, pointType);
                PRO_XSECTION_POLYLINE_INTERNAL tmPPline = new PRO_XSECTION_POLYLINE_INTERNAL(false);
                // Points sharing this key go to the same polyline, so a key seen before means the
                // point is appended rather than starting a new line.
                ulong key = PackedKeyBuilder.PackKeyWide(roadwayID, offsetIndex, side, pointType);
                // The first node always opens a polyline, even when its roadway would fail
                // IsValidRoadway.
                if (plinesByKey.Count == 0)
                {
                    tmPPline = pointType < 0 ? new PRO_XSECTION_POLYLINE_INTERNAL(xSectionPlaneNewPt, roadwayID)
                        : new PRO_XSECTION_POLYLINE_INTERNAL(xSectionPlaneNewPt, roadwayID, side, templateID, offsetIndex, pointType);
                    tmPolyLines.Add(tmPPline);
                    plinesByKey.Add(key, tmPPline);
                }
                else if (!plinesByKey.ContainsKey(key))
                {
                    // With no valid previous polyline, a new key opens a line only on a valid
                    // roadway; otherwise the point is dropped.
                    if (!lastPline.IsValid)
                    {
                        if (IsValidRoadway(roadwayID))
                        {
                            tmPPline = pointType < 0 ? new PRO_XSECTION_POLYLINE_INTERNAL(xSectionPlaneNewPt, roadwayID)
                                : new PRO_XSECTION_POLYLINE_INTERNAL(xSectionPlaneNewPt, roadwayID, side, templateID, offsetIndex, pointType);
                            tmPolyLines.Add(tmPPline);
                            plinesByKey.Add(key, tmPPline);
                        }
                    }
                    else if (roadwayID != lastPline.RoadwayID)
                    {
                        // Applies only to a point type 0 on side 0 with a valid previous roadway
                        // and a following offset. Example: with shapeCount 5, offsets 0 to 3
                        // qualify and offset 4 does not.
                        if (pointType == 0 && IsValidRoadway(lastRoadway) && side == 0 && offsetIndex < shapeCount - 1)
                        {
                            int nextOffsetIndex = offsetIndex + 1;
                            int nextPointType;
                            if (TryDecodeSegment(designIndex, roadwayID, elementIndex, templateID, side, nextOffsetIndex, ref segmentNameBuffer, out nextPointType))
                            {
                                PRO_XSECTION_POINT hingePt = lastPline.RightHingePoint;
                                // When the next offset is also type 0, the connector runs from the
                                // hinge through an optional zero-crossing point to this node.
                                if (nextPointType == 0)
                                {
                                    tmPPline = new PRO_XSECTION_POLYLINE_INTERNAL(hingePt, roadwayID, side, templateID, nextOffsetIndex, 0);
                                    if ((object)lastPt != null && lastPt.x < -0.01 && xSecPlanes.x > 0.01)
                                    {
                                        double extraHeight = NLMath.LinearInterpolate(lastPt.x, xSecPlanes.x, 0, lastPt.y,
                                            xSecPlanes.y);
                                        sxPlane.MapXSectionPtOntoMap(new NLLocation(0, extraHeight), out newPt);
                                        PRO_XSECTION_POINT extraPnt = new PRO_XSECTION_POINT(
                                            newPt.x, newPt.y, newPt.z,
                                            skipPointCode ? null : new byte[] { 67, 76 },
                                            displayedSta, 0);
                                        tmPPline.AddPoint(extraPnt);
                                    }
                                    tmPPline.AddPoint(xSectionPlaneNewPt);
                                }
                                else if (hingePt.Z > xSectionPlaneNewPt.Z)
                                {
                                    if (FindMatchingOffset(P3EngVcAPIContants.CUT_USE, designIndex, roadwayID, elementIndex, templateID, side, segmentNameBuffer, out nextOffsetIndex) && nextOffsetIndex != offsetIndex)
                                    {
                                        tmPPline = new PRO_XSECTION_POLYLINE_INTERNAL(hingePt, roadwayID, side, templateID, nextOffsetIndex, P3EngVcAPIContants.CUT_USE);
                                        tmPPline.AddPoint(xSectionPlaneNewPt);
                                    }
                                }
                                else
                                {
                                    if (FindMatchingOffset(P3EngVcAPIContants.FILL_USE, designIndex, roadwayID, elementIndex, templateID, side, segmentNameBuffer, out nextOffsetIndex) && nextOffsetIndex != offsetIndex)
                                    {
                                        tmPPline = new PRO_XSECTION_POLYLINE_INTERNAL(hingePt, roadwayID, side, templateID, nextOffsetIndex, P3EngVcAPIContants.FILL_USE);
                                        tmPPline.AddPoint(xSectionPlaneNewPt);
                                    }
                                }
                                // When the connector's type differs from this point's type, the
                                // connector is registered under the next offset's key. A fresh
                                // polyline for this point is then started under its own key.
                                if (nextPointType != pointType && tmPPline.IsValid)
                                {
                                    tmPolyLines.Add(tmPPline);
                                    plinesByKey.Add(PackedKeyBuilder.PackKeyWide(roadwayID, nextOffsetIndex, side, nextPointType), tmPPline);
                                    tmPPline = new PRO_XSECTION_POLYLINE_INTERNAL(xSectionPlaneNewPt, roadwayID, side, templateID, offsetIndex, pointType);
                                }
                            }
                        }
                        // Moving from a valid roadway on side 0 into an invalid one closes the
                        // previous polyline by adding this point to it.
                        if (!IsValidRoadway(roadwayID) && IsValidRoadway(lastRoadway) && lastSide == 0)
                        {
                            lastPline.AddPoint(xSectionPlaneNewPt);
                        }
                        if (!tmPPline.IsValid && IsValidRoadway(roadwayID))
                        {
                            tmPPline = pointType < 0 ? new PRO_XSECTION_POLYLINE_INTERNAL(xSectionPlaneNewPt, roadwayID)
                                : new PRO_XSECTION_POLYLINE_INTERNAL(xSectionPlaneNewPt, roadwayID, side, templateID, offsetIndex, pointType);
                        }
                        if (tmPPline.IsValid)
                        {
                            tmPolyLines.Add(tmPPline);
                            plinesByKey.Add(key, tmPPline);
                        }
                    }
                    else if (IsValidRoadway(roadwayID))
                    {
                        if (pointType <= 0 && lastPline.Usage <= 0)
                        {
                            // Crossing from below -0.01 to above 0.01 in x inserts an interpolated
                            // point at x = 0, so the line has a vertex on the zero offset. Points
                            // within 0.01 of zero do not trigger it.
                            if ((object)lastPt != null && lastPt.x < -0.01 && xSecPlanes.x > 0.01)
                            {
                                double extraHeight = NLMath.LinearInterpolate(lastPt.x, xSecPlanes.x, 0, lastPt.y,
                                    xSecPlanes.y);
                                sxPlane.MapXSectionPtOntoMap(new NLLocation(0, extraHeight), out newPt);
                                PRO_XSECTION_POINT extraPnt = new PRO_XSECTION_POINT(
                                    newPt.x, newPt.y, newPt.z,
                                    skipPointCode ? null : new byte[] { 67, 76 },
                                    displayedSta, 0);
                                lastPline.AddPoint(extraPnt);
                            }
                            lastPline.AddPoint(xSectionPlaneNewPt);
                        }
                        else
                        {
                            // On side 0 this point both ends the previous line and starts the new
                            // one; on the other side the new line starts at the previous line's
                            // right hinge point instead.
                            if (side == 0)
                            {
                                lastPline.AddPoint(xSectionPlaneNewPt);
                                tmPPline = pointType < 0 ? new PRO_XSECTION_POLYLINE_INTERNAL(xSectionPlaneNewPt, roadwayID)
                                    : new PRO_XSECTION_POLYLINE_INTERNAL(xSectionPlaneNewPt, roadwayID, side, templateID, offsetIndex, pointType);
                            }
                            else
                            {
                                PRO_XSECTION_POINT hingePt = lastPline.RightHingePoint;
                                tmPPline = pointType < 0 ? new PRO_XSECTION_POLYLINE_INTERNAL(hingePt, roadwayID)
                                    : new PRO_XSECTION_POLYLINE_INTERNAL(hingePt, roadwayID, side, templateID, offsetIndex, pointType);
                                tmPPline.AddPoint(xSectionPlaneNewPt);
                            }
                            tmPolyLines.Add(tmPPline);
                            plinesByKey.Add(key, tmPPline);
                        }
                    }
                }
                else
                {
                    // Known key: the point extends the polyline already stored for it, with the
                    // same zero-crossing insertion as above.
                    tmPPline = plinesByKey[key];
                    if ((object)lastPt != null && lastPt.x < -0.01 && xSecPlanes.x > 0.01)
                    {
                        double extraHeight = NLMath.LinearInterpolate(lastPt.x, xSecPlanes.x, 0, lastPt.y,
                            xSecPlanes.y);
                        sxPlane.MapXSectionPtOntoMap(new NLLocation(0, extraHeight), out newPt);
                        PRO_XSECTION_POINT extraPnt = new PRO_XSECTION_POINT(
                            newPt.x, newPt.y, newPt.z,
                            skipPointCode ? null : new byte[] { 67, 76 },
                            displayedSta, 0);
                        tmPPline.AddPoint(extraPnt);
                    }
                    tmPPline.AddPoint(xSectionPlaneNewPt);
                }
                // lastPt keeps the unmapped converted coordinates, because the zero-crossing test
                // compares plane coordinates, not map coordinates.
                prevNode = node;
                node = nextNode;
                lastSide = side;
                lastRoadway = roadwayID;
                lastPt = xSecPlanes;
                // lastPline changes only when this node produced or reused a valid polyline, so
                // points that only extend the previous line keep it as the reference.
                if (tmPPline.IsValid)
                {
                    lastPline = tmPPline;
                    // Material polylines take their name from dataBuffer as filled by DecodeBlock
                    // for this node.
                    if (pointType == P3EngVcAPIContants.MATERIAL_USE && dataBuffer.Length != 0)
                    {
                        tmPPline.SetName(dataBuffer);
                    }
                }
            }

            // Removes polylines without segments; the index is not advanced after RemoveAt, so the
            // element that moved into slot i is checked next.
            int i = 0;
            while (i < tmPolyLines.Count)
            {
                if (tmPolyLines[i].SegmentCount == 0)
                {
                    tmPolyLines.RemoveAt(i);
                    continue;
                }
                i++;
            }

            // For polylines with a nonzero usage, flags the point at their outer end as tied to
            // ground: the first point on side 0, the last point on the other side.
            foreach (PRO_XSECTION_POLYLINE_INTERNAL tmPPline in tmPolyLines)
            {
                if (tmPPline.Usage != 0)
                {
                    PRO_XSECTION_POINT startPnt = new PRO_XSECTION_POINT();
                    if (tmPPline.Side == 0)
                    {
                        if (tmPPline.GetPoint(0, ref startPnt))
                        {
                            startPnt.TieToGround = true;
                        }
                    }
                    else
                    {
                        if (tmPPline.GetPoint(tmPPline.PointCount - 1, ref startPnt))
                        {
                            startPnt.TieToGround = true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Collects every node of the polyseg into one polyline with roadway 0, template and offset
        /// -1, and usage 0. It returns false on a missing head node or any arc node, and in that
        /// case adds nothing to tmPolyLines.
        /// </summary>
        private bool BuildPolyline(LinearType linearUnit, int modelID, int polysegID, double displayedSta, IXSectionPlane sxPlane, bool skipPointCode, ref List<PRO_XSECTION_POLYLINE_INTERNAL> tmPolyLines)
        {
            int headNode = 0;
            int tailNode = 0;
            EngineInterop.TM_PolysegHead(polysegID, ref headNode, ref tailNode);
            if (headNode == 0)
            {
                return false;
            }
            int prevNode = 0;
            int node = headNode;
            NLLocation lastPt = null;
            PRO_XSECTION_POLYLINE_INTERNAL tmPPline = new PRO_XSECTION_POLYLINE_INTERNAL(false);
            while (node != 0)
            {
                int unused = 0;
                int nodeType = 0;
                int nextNode = 0;
                double x = 0, y = 0, z = 0, extra = 0;
                EngineInterop.TM_GetPointPolyseg(polysegID, node, 0x0100, ref x, ref y, ref z, ref unused, ref unused, ref unused, ref unused, ref unused, ref unused, pointCode);
                EngineInterop.TM_PolysegNode(node, ref nodeType, ref unused, ref unused, ref unused, ref unused, ref unused, ref prevNode, ref nextNode, ref x, ref y, ref z, ref extra);
                if (nodeType == PolysegAPIConstants.SEGMENT_ARC)
                {
                    return false;
                }

                double stationFromStart = TpUnitsApi.TpUnitsToMeters(x, linearUnit);
                double xOffset = TpUnitsApi.TpUnitsToMeters(y, linearUnit);
                double yOffset = TpUnitsApi.TpUnitsToMeters(z, linearUnit);

                NLLocation xSecPlanes = new NLLocation(stationFromStart, xOffset, yOffset);
                sxPlane.MapXSectionPtOntoMap(xSecPlanes, out NLLocation newPt);
                // Side comes from the raw x sign but is used only when the polyline is created, so
                // the first node decides it.
                int side = x < 0 ? 0 : 1;

                PRO_XSECTION_POINT xSectionPlaneNewPt = new PRO_XSECTION_POINT(
                    newPt.x, newPt.y, newPt.z,
                    skipPointCode ? null : pointCode,
                    displayedSta, 0);
                // The first node creates the polyline; each later node is appended, after the
                // zero-crossing point when x passes from below -0.01 to above 0.01.
                if (!tmPPline.IsValid)
                {
                    tmPPline = new PRO_XSECTION_POLYLINE_INTERNAL(xSectionPlaneNewPt, 0, side, -1, -1, 0);
                }
                else
                {
                    if ((object)lastPt != null && lastPt.x < -0.01 && xSecPlanes.x > 0.01)
                    {
                        double extraHeight = NLMath.LinearInterpolate(lastPt.x, xSecPlanes.x, 0, lastPt.y,
                            xSecPlanes.y);
                        sxPlane.MapXSectionPtOntoMap(new NLLocation(0, extraHeight), out newPt);
                        PRO_XSECTION_POINT extraPnt = new PRO_XSECTION_POINT(
                            newPt.x, newPt.y, newPt.z,
                            skipPointCode ? null : new byte[] { 67, 76 },
                            displayedSta, 0);
                        tmPPline.AddPoint(extraPnt);
                    }
                    tmPPline.AddPoint(xSectionPlaneNewPt);
                }
                prevNode = node;
                node = nextNode;
                lastPt = xSecPlanes;
            }
            // The polyline is appended only after the whole polyseg has been walked without an
            // arc.
            tmPolyLines.Add(tmPPline);
            return true;
        }
    }
}
