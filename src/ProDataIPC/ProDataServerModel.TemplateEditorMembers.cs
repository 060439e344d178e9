/*
 * Serves template-editor requests over IPC. Each handler wraps the raw request bytes in an
 * IPCCommand tagged with its command ID and reads the parameters by position. It then calls either
 * the templateEditor instance or static TemplateEditor members, and returns the reply that
 * OutputToClient builds. Handlers that use the instance return RC_FAILED without reading any
 * parameters when templateEditor is null. Results are returned in one of three ways: string
 * results go into output slot 0 with RC_OK, boolean results go back as 1 or 0, and integer results
 * become the return code itself. The file also holds fixed-size byte buffers and a helper that
 * packs small integers into bit-field keys.
 */
using System;
using System.Text;

using SCS900DxfUnmanaged;

using SCS900Base;

namespace ProDataIPC
{
    /// <summary>
    /// This is pretty much an API that takes in command and returns results.
    /// You specify the command with the command ID and supply the parameters in the byte array 'commands'
    /// in form of (sizeofparameter1, parameter1, sizeofparameter2, parameter2, ...).
    /// The function will return the results with taking into account of command succeed or not, 
    /// so you don't have to supply result buffer and check the length.
    /// </summary>
    public partial class ProDataServerModel
    {

        #region template editor

        /// <summary>
        /// Parameters 0 to 3 are read as doubles in this order: station, cut, fill, tie. The call
        /// returns nothing, so a non-null editor always gets RC_OK.
        /// </summary>
        public byte[] TE_SaveCutTieSlopes(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TE_SaveCutTieSlopes, commands);
            if (templateEditor == null)
            {
                return cmd.OutputToClient((int)RETURN_CODE.RC_FAILED);
            }

            double Station = cmd.GetDouble(0);
            double Cut = cmd.GetDouble(1);
            double Fill = cmd.GetDouble(2);
            double Tie = cmd.GetDouble(3);

            templateEditor.SaveCutTieSlopes(Station, Cut, Fill, Tie);

            return cmd.OutputToClient((int)RETURN_CODE.RC_OK);
        }

        /// <summary>
        /// Reads a static member, so there is no templateEditor null check; the value itself is
        /// sent as the return code.
        /// </summary>
        public byte[] TE_m_roadwayIndex(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TE_m_roadwayIndex, commands);
            int nRtn = TemplateEditor.m_roadwayIndex;
            return cmd.OutputToClient(nRtn);
        }

        public byte[] TE_m_finishedGradeType(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TE_m_finishedGradeType, commands);
            int nRtn = TemplateEditor.m_finishedGradeType;
            return cmd.OutputToClient(nRtn);
        }

        /// <summary>
        /// Also static; the text goes into output slot 0 and the code is RC_OK.
        /// </summary>
        public byte[] TE_m_templateFileExt(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TE_m_templateFileExt, commands);
            string strRtn = TemplateEditor.m_templateFileExt.GetText();
            cmd.SetString(0, strRtn);
            return cmd.OutputToClient((int)RETURN_CODE.RC_OK);
        }

        /// <summary>
        /// The return code is the 1 or 0 from ExportTemplate, not a RETURN_CODE member. Slot 0 is
        /// the file name, slot 1 the template name and slot 2 the step increment.
        /// </summary>
        public byte[] TE_ExportTemplate(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TE_ExportTemplate, commands);
            if (templateEditor == null)
            {
                return cmd.OutputToClient((int)RETURN_CODE.RC_FAILED);
            }

            string fileName = cmd.GetString(0);
            string sTempName = cmd.GetString(1);
            double stepInc = cmd.GetDouble(2);

            bool bRtn =  templateEditor.ExportTemplate(fileName, sTempName, stepInc);

            return cmd.OutputToClient(bRtn == true ? 1 : 0);
        }

        public byte[] TE_ImportTemplate(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TE_ImportTemplate, commands);
            if (templateEditor == null)
            {
                return cmd.OutputToClient((int)RETURN_CODE.RC_FAILED);
            }

            string fileName = cmd.GetString(0);
            string sTempName = cmd.GetString(1);

            bool bRtn = templateEditor.ImportTemplate(fileName, sTempName);

            return cmd.OutputToClient(bRtn == true ? 1 : 0);
        }

        public byte[] TE_UpdateName(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TE_UpdateName, commands);
            if (templateEditor == null)
            {
                return cmd.OutputToClient((int)RETURN_CODE.RC_FAILED);
            }

            string addName = cmd.GetString(0);

            // The editor takes a CStringWrapper1, so the managed string from slot 0 is wrapped
            // before the call.
            templateEditor.UpdateName(new CStringWrapper1(addName));

            return cmd.OutputToClient((int)RETURN_CODE.RC_OK);
        }

        public byte[] TE_TemplateName(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TE_TemplateName, commands);
            if (templateEditor == null)
            {
                return cmd.OutputToClient((int)RETURN_CODE.RC_FAILED);
            }

            string strRtn = templateEditor.TemplateName().GetText();
            cmd.SetString(0, strRtn);

            return cmd.OutputToClient((int)RETURN_CODE.RC_OK);
        }

        public byte[] TE_GetNodeIndexOnSide(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TE_GetNodeIndexOnSide, commands);
            if (templateEditor == null)
            {
                return cmd.OutputToClient((int)RETURN_CODE.RC_FAILED);
            }

            int leftRight = cmd.GetInt(0);
            double horizontalDistance = cmd.GetDouble(1);
            double verticalDistance = cmd.GetDouble(2);

            // Slot 0 is cast straight to ROAD_SIDE; the cast compiles for any int, so values
            // outside the enum reach the editor unchanged.
            int nRtn = templateEditor.GetNodeIndexOnSide((TemplateEditor.ROAD_SIDE)leftRight, horizontalDistance, verticalDistance);

            return cmd.OutputToClient(nRtn);
        }

        public byte[] TE_GetNodeCountForSide(byte[] commands)
        {
            IPCCommand cmd = new IPCCommand((int)ProCommands.TE_GetNodeCountForSide, commands);
            if (templateEditor == null)
            {
                return cmd.OutputToClient((int)RETURN_CODE.RC_FAILED);
            }

            int nLr = cmd.GetInt(0);

            // The node count, or whatever the editor returns, is sent as the return code.
            int nRtn = templateEditor.GetNodeCountForSide((TemplateEditor.ROAD_SIDE)nLr);

            return cmd.OutputToClient(nRtn);
        }

        #endregion

        /// <summary>
        /// These sizes, 256 and 17, match PRO_XSECTION_POINT.Name and PRO_XSECTION_POLYLINE.Name.
        /// </summary>
        private byte[] pointCode = new byte[256];
        private byte[] dataBuffer = new byte[17];
        private byte[] segmentNameBuffer = new byte[17];

        private sealed class PackedKeyBuilder
        {
            /// <summary>
            /// Puts the low 16 bits of loword in bits 0-15, the low 2 bits of b2 in bits 16-17, and
            /// the low 16 bits of b1 in bits 18-33. For loword=5, b1=1, b2=2: 262144 | 131072 | 5 =
            /// 393221. A b2 of 5 keeps only 1.
            /// </summary>
            public static UInt64 PackKey(int loword, int b1, int b2)
            {
                return (UInt64)(UInt16)(65535 & (UInt16)b1) << 18 |
                    (UInt32)((Byte)(0x03 & (byte)b2) << 16 |
                    (UInt16)(0xffff & (UInt16)loword));
            }
            /// <summary>
            /// Same idea with a third field: loword in bits 0-15, b3 in 16-17, b2 in 18-19, and b1
            /// in 20-35, each masked as before. For loword=5, b1=1, b2=1, b3=3: 1048576 | 262144 |
            /// 196608 | 5 = 1507333.
            /// </summary>
            public static UInt64 PackKeyWide(int loword, int b1, int b2, int b3)
            {
                return (UInt64)(UInt16)(65535 & (UInt16)b1) << 20 |
                    (UInt32)((Byte)(0x03 & (byte)b2) << 18 |
                    (byte)(0x03 & (byte)b3) << 16 |
                    (UInt16)(0xffff & (UInt16)loword));
            }
            /// <summary>
            /// A 32-bit key with loword in bits 0-15 and the low 2 bits of b1 in bits 16-17. For
            /// loword=7, b1=1 the key is 65543.
            /// </summary>
            public static UInt32 PackSideKey(int loword, int b1)
            {
                return (UInt32)((Byte)(0x03 & (byte)b1) << 16 |
                    (UInt16)(0xffff & (UInt16)loword));
            }
        }

    }

}
