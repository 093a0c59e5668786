/*
 * Declares the managed bindings for the native BPLADLL.dll label-printer library: status and
 * selector constants, P/Invoke entry points and the structs passed to them. Every entry point
 * returns an int, and all of them except Enum_DeviceNameList and Comm_OpenPort take an int hDev as
 * their first argument. No DllImport sets a CharSet, so every string argument and ByValTStr field
 * is marshaled as ANSI, one byte per character. None of the structs has a StructLayout attribute,
 * so C# lays them out sequentially, and their field order, field types and SizeConst values must
 * match the native layout exactly. The class keeps no state; callers own any handle and any
 * unmanaged memory they pass in.
 */
using System;

namespace LabelPrinterV3.Api
{
    /// <summary>
    /// Holds only constants, static extern methods and nested structs, so it is never instantiated
    /// for its data.
    /// </summary>
    internal class BPLADLL
    {
        /// <summary>
        /// The five PORT_ values run from 1 to 5, and five structs below (COMPara, LPTPara,
        /// USBPara, NetPara, DrvPara) carry port settings.
        /// </summary>
        public const int PORT_SERIAL = 1;
        public const int PORT_PARALLEL = 2;
        public const int PORT_USBDEVICE = 3;
        public const int PORT_ETHERNET = 4;
        public const int PORT_DRIVER = 5;
        /// <summary>
        /// Success is zero and every ERR_ value is negative, from -1 to -20, so a test for a result
        /// below zero separates all listed errors from success.
        /// </summary>
        public const int SDK_SUCCESS = 0;
        public const int ERR_HANDLE = -1;
        public const int ERR_PARAMETER = -2;
        public const int ERR_APIFUNCTION = -3;
        public const int ERR_TIMEOUT = -4;
        public const int ERR_OPENFILE = -5;
        public const int ERR_READFILE = -6;
        public const int ERR_WRITEFILE = -7;
        public const int ERR_OUTBOUND = -8;
        public const int ERR_LOADDLLFILE = -9;
        public const int ERR_LOADDLLFUNCTION = -10;
        public const int ERR_DOWNLOADFILECLASH = -11;
        public const int ERR_DOWNLOADFILE = -12;
        public const int ERR_NOFLASH = -13;
        public const int ERR_NORAM = -14;
        public const int ERR_IMAGETYPE = -15;
        public const int ERR_BARCODE_PERCENTAGE = -16;
        public const int ERR_BARCODE_CHARACTEROUT = -17;
        public const int ERR_NOTSUPPORT = -18;
        public const int ERR_NOFILENAME = -19;
        public const int ERR_BUFFERERROR = -20;
        /// <summary>
        /// The PRINT_ values are consecutive integers from 1 to 34, so code that indexes a table by
        /// them can offset by one; inserting a value would shift every later number.
        /// </summary>
        public const int PRINT_LINE = 1;
        public const int PRINT_BOX = 2;
        public const int PRINT_CIRCLE = 3;
        public const int PRINT_INNERFONT = 4;
        public const int PRINT_DOWNLOADINGFONT = 5;
        public const int PRINT_MIXFONT = 6;
        public const int PRINT_CODE_39 = 7;
        public const int PRINT_CODE_UPCA = 8;
        public const int PRINT_CODE_UPCE = 9;
        public const int PRINT_CODE_NOVERIFY25 = 10;
        public const int PRINT_CODE_128 = 11;
        public const int PRINT_CODE_ENA13 = 12;
        public const int PRINT_CODE_ENA8 = 13;
        public const int PRINT_CODE_HBIC = 14;
        public const int PRINT_CODE_CODABAR = 15;
        public const int PRINT_CODE_VERIFY25 = 16;
        public const int PRINT_CODE_INDUSTRY25 = 17;
        public const int PRINT_CODE_TRANSPORT = 18;
        public const int PRINT_CODE_UPC2 = 19;
        public const int PRINT_CODE_UPC5 = 20;
        public const int PRINT_CODE_93 = 21;
        public const int PRINT_CODE_POSTNET = 22;
        public const int PRINT_CODE_UCCENA = 23;
        public const int PRINT_CODE_EUROPE25 = 24;
        public const int PRINT_CODE_JAPAN25 = 25;
        public const int PRINT_CODE_CHINA25 = 26;
        public const int PRINT_PDF = 27;
        public const int PRINT_QR = 28;
        public const int PRINT_MAXI = 29;
        public const int PRINT_IMAGE = 30;
        public const int PRINT_DOWNLOADINGIMAGE = 31;
        public const int PRINT_GRAYIMAGE = 32;
        public const int PRINT_TREUTYPE = 33;
        public const int PRINT_GM = 34;

        /// <summary>
        /// cDevNameBuf is a StringBuilder the caller creates with a capacity of at least iBufLen;
        /// the names the native side writes into it are copied back when the call returns.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Enum_DeviceNameList")]
        public static extern int Enum_DeviceNameList(int iOperationType, System.Text.StringBuilder cDevNameBuf, int iBufLen, ref int iNumber, string cFilterInfor);

        /// <summary>
        /// vPortPara is a raw pointer, so the settings struct must first be copied to unmanaged
        /// memory, for example with Marshal.AllocHGlobal and Marshal.StructureToPtr. That memory
        /// must stay allocated until the call returns and is then the caller's to free.
        /// iPortParaStructLen is the struct's marshaled size from Marshal.SizeOf, not its managed
        /// size.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Comm_OpenPort")]
        public static extern int Comm_OpenPort(int iPortType, IntPtr vPortPara, int iPortParaStructLen, int iSaveFileEnable, string cFileName);

        /// <summary>
        /// Takes only the int handle; afterwards the same hDev value should not be passed to the
        /// other entry points.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Comm_ClosePort")]
        public static extern int Comm_ClosePort(int hDev);

        /// <summary>
        /// A byte[] is blittable, so the marshaler pins it and passes a pointer to its first
        /// element with no copy. iBufLen must not exceed cBuf.Length, and the native side writes
        /// the count it handled into iReturnLen.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Comm_WritePort")]
        public static extern int Comm_WritePort(int hDev, byte[] cBuf, int iBufLen, ref int iReturnLen);

        /// <summary>
        /// Because the pinned array is passed directly, bytes the native side writes land in cBuf
        /// itself. Only the first iReturnLen bytes are meaningful; anything after them keeps its
        /// earlier content.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Comm_ReadPort")]
        public static extern int Comm_ReadPort(int hDev, byte[] cBuf, int iBufLen, ref int iReturnLen);

        /// <summary>
        /// Both timeouts are plain ints passed by value; the unit is whatever the native side
        /// defines.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Comm_SetPortTimeout")]
        public static extern int Comm_SetPortTimeout(int hDev, int iWriteTimeout, int iReadTimeout);

        /// <summary>
        /// cFileName is marshaled to a temporary ANSI string, so file names with characters outside
        /// the system code page may not survive the conversion.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Comm_SendFile")]
        public static extern int Comm_SendFile(int hDev, string cFileName);

        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Comm_DrvDocOperation")]
        public static extern int Comm_DrvDocOperation(int hDev, int iOperation);

        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Ctrl_DevControl")]
        public static extern int Ctrl_DevControl(int hDev, int iOperationID);

        /// <summary>
        /// The two string arguments are converted to ANSI separately; iCheckTimeout is a plain int.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Ctrl_DownLoadImage")]
        public static extern int Ctrl_DownLoadImage(int hDev, string cImageName, int iImageType, int iModuleType, string cFileName, int iCheckTimeout);

        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Ctrl_EraseModuleAndFile")]
        public static extern int Ctrl_EraseModuleAndFile(int hDev, int iEraseMode, int iModuleType, int iFileType, string cFileName, int iWaitTimeout);

        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Ctrl_FeedAndBack")]
        public static extern int Ctrl_FeedAndBack(int hDev, int iDistance, int iDelayTime);

        /// <summary>
        /// cVersionInfo is passed like cDevNameBuf: a StringBuilder with a capacity of at least
        /// iInfoLength receives the version text. iInfoTrueLen reports its length.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Get_VersionInfo")]
        public static extern int Get_VersionInfo(int hDev, System.Text.StringBuilder cVersionInfo, int iInfoLength, ref int iInfoTrueLen, int iCheckTimeout);

        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Get_StatusData")]
        public static extern int Get_StatusData(int hDev, byte[] cStatusBuf, int iStatusBufLen, ref int iStatusDataLen, int iTimeout);

        /// <summary>
        /// BasePara holds seven ints, so its marshaled size is 7 × 4 = 28 bytes; pass that as
        /// iStructLen. Passing the struct by ref hands the native side a pointer, so the call can
        /// see and change the caller's copy.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Set_BasePara")]
        public static extern int Set_BasePara(int hDev, ref BPLADLL.BasePara sBasePara, int iStructLen);

        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Set_OutPosition")]
        public static extern int Set_OutPosition(int hDev, int iPosition);

        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Set_PaperLength")]
        public static extern int Set_PaperLength(int hDev, int iContinueLength);

        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Set_WaterMarkMode")]
        public static extern int Set_WaterMarkMode(int hDev, int iLayoutMode, string cFileName, int iCheckTimeout);

        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Set_HorizontalCopy")]
        public static extern int Set_HorizontalCopy(int hDev, int iPieces, int iGap);

        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Prt_LabelToMemory")]
        public static extern int Prt_LabelToMemory(int hDev);

        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Prt_MemoryLabel")]
        public static extern int Prt_MemoryLabel(int hDev, int iPieces);

        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Prt_EnterLabelMode")]
        public static extern int Prt_EnterLabelMode(int hDev, int iGrayModeEnable, int iWidth, int iColumn, int iRow, int iSpeed, int iDarkness);

        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Prt_EndLabelAndPrint")]
        public static extern int Prt_EndLabelAndPrint(int hDev, int iTotalNum, int iSameNum, int iOutUnit);

        /// <summary>
        /// cDataBuf is an unmanaged pointer with iDataLength bytes behind it. A byte[] or string
        /// cannot be passed here directly; it has to be copied to unmanaged memory first and freed
        /// after the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Prt_LastFieldSetting")]
        public static extern int Prt_LastFieldSetting(int hDev, IntPtr cDataBuf, int iDataLength, string cFileEnter, int iFieldStartPoint, int iFieldLength);

        /// <summary>
        /// Like Comm_OpenPort, the parameter block goes in as an IntPtr plus its marshaled length.
        /// iStructLen must come from Marshal.SizeOf of the struct that was actually written,
        /// because several structs below change size with process bitness.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("BPLADLL.dll", EntryPoint = "Prt_LabelPrintSetting")]
        public static extern int Prt_LabelPrintSetting(int hDev, int iSettingCommand, IntPtr vParaSetting, int iStructLen, int iBitMode);

        /// <summary>
        /// Contains only ints, so the struct is blittable: 28 bytes, with the seven fields at
        /// offsets 0, 4, 8 and so on up to 24.
        /// </summary>
        public struct BasePara
        {
            public int iDPI;
            public int iUnit;
            public int iOutMode;
            public int iPaperType;
            public int iPrintMode;
            public int iAllRotateMode;
            public int iAllMirror;
        }

        /// <summary>
        /// Six ints make 24 bytes on any bitness, because the struct has no pointer or string
        /// fields.
        /// </summary>
        public struct BoxPrintPara
        {
            public int iStartX;
            public int iStartY;
            public int iWidth;
            public int iHeight;
            public int iHorizontal;
            public int iVertical;
        }

        /// <summary>
        /// With ANSI marshaling, cPortName takes 32 bytes inline, followed by seven 4-byte ints: 32
        /// + 28 = 60 bytes.
        /// </summary>
        public struct COMPara
        {
            /// <summary>
            /// ByValTStr copies at most SizeConst - 1 characters and ends the field with a
            /// terminator, so a port name longer than 31 characters is cut short.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]
            public string cPortName;
            public int iBaudrate;
            public int iDataBits;
            public int iStopBits;
            public int iParity;
            public int iFlowControl;
            public int iCheckEnable;
            public int iCheckTimeout;
        }

        public struct CirclePrintPara
        {
            public int iCenterX;
            public int iCenterY;
            public int iRadius;
            public int iLineWidth;
        }

        /// <summary>
        /// Every barcode struct starts with an IntPtr, so the later ints sit at offset 4 in a
        /// 32-bit process and at 8 in a 64-bit one. The loaded BPLADLL.dll must have the same
        /// bitness as the process, otherwise loading fails with BadImageFormatException.
        /// </summary>
        public struct CodaBarPrintPara
        {
            /// <summary>
            /// The pointed-to text must already be in unmanaged memory, for example from
            /// Marshal.StringToHGlobalAnsi, and remain valid until the print call that receives
            /// this struct returns.
            /// </summary>
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            /// <summary>
            /// Only some barcode structs have iNumber, so these types are not interchangeable even
            /// though most of their fields match. Copying the wrong one shifts iNumberBase by 4
            /// bytes.
            /// </summary>
            public int iNumber;
            public int iNumberBase;
        }

        /// <summary>
        /// No iNumber field: 4 + 6 × 4 = 28 bytes in a 32-bit process; 64-bit gives 8 + 24 = 32
        /// bytes.
        /// </summary>
        public struct Code128PrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumberBase;
        }

        public struct Code39PrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumber;
            public int iNumberBase;
        }

        public struct Code93PrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumberBase;
        }

        public struct CodeChina25PrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumber;
            public int iNumberBase;
        }

        public struct CodeEna13PrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumberBase;
        }

        public struct CodeEna8PrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumberBase;
        }

        public struct CodeEurope25PrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumber;
            public int iNumberBase;
        }

        public struct CodeHBICPrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumber;
            public int iNumberBase;
        }

        public struct CodeIndustry25PrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumber;
            public int iNumberBase;
        }

        public struct CodeJapan25PrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumber;
            public int iNumberBase;
        }

        public struct CodePOSTNETPrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumberBase;
        }

        public struct CodeTransportPrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumber;
            public int iNumberBase;
        }

        public struct CodeUCCENAPrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumberBase;
        }

        public struct CodeUPC2PrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumberBase;
        }

        public struct CodeUPC5PrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumberBase;
        }

        public struct CodeUPCAPrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumberBase;
        }

        public struct CodeUPCEPrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumberBase;
        }

        public struct CodeVerify25PrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumber;
            public int iNumberBase;
        }

        /// <summary>
        /// Has no pointer fields: 8 name bytes plus four ints make 24 bytes on either bitness.
        /// </summary>
        public struct DownLoadingImagePrintPara
        {
            /// <summary>
            /// Only 7 characters plus the terminator fit here, so a longer image name is silently
            /// cut to its first seven characters.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 8)]
            public string cImageName;
            public int iStartX;
            public int iStartY;
            public int iPointWidth;
            public int iPointHeight;
        }

        /// <summary>
        /// The layout depends on bitness. For 64-bit: pointer 8, three ints reach 20, the 20-byte
        /// font name reaches 40, and four ints give 56. For 32-bit: 4 + 12 + 20 + 16 = 52 bytes.
        /// </summary>
        public struct DownloadingFontPrintPara
        {
            public IntPtr cText;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            /// <summary>
            /// A string field inside a struct is copied inline as a fixed 20-byte block, not passed
            /// as a pointer, so the font name needs no separate unmanaged allocation, unlike cText.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 20)]
            public string cFontName;
            public int iWidthMultiple;
            public int iHeightMultiple;
            public int iSpace;
            public int iMirrorEnable;
        }

        /// <summary>
        /// One 64-byte inline ANSI field, so at most 63 characters of the name reach the native
        /// side.
        /// </summary>
        public struct DrvPara
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 64)]
            public string cDrvName;
        }

        /// <summary>
        /// Unlike the linear barcode structs, this one carries an explicit iDataLen next to
        /// cCodeData, which lets the pointed-to data be counted by length instead of ending at a
        /// terminator.
        /// </summary>
        public struct GMPrintPara
        {
            public IntPtr cCodeData;
            public int iDataLen;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iLevel;
            public int iWeigth;
            public int iHeight;
        }

        /// <summary>
        /// 256 name bytes plus one int make 260 bytes; a path longer than 255 characters is
        /// truncated.
        /// </summary>
        public struct GrayImagePrintPara
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
            public string cImageFileName;
            public int iGrayMode;
        }

        /// <summary>
        /// 256 + 4 + 4 = 264 bytes, and as with GrayImagePrintPara the name holds at most 255
        /// characters.
        /// </summary>
        public struct ImagePrintPara
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
            public string cImageName;
            public int iStartX;
            public int iStartY;
        }

        /// <summary>
        /// cTextData needs its own unmanaged allocation that outlives the call, in the same way as
        /// cCodeData in the barcode structs.
        /// </summary>
        public struct InnerFontPrintPara
        {
            public IntPtr cTextData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iFontType;
            public int iWidthMultiple;
            public int iHeightMultiple;
            public int iSpace;
            public int iMirrorEnable;
        }

        /// <summary>
        /// 32 inline bytes, so a port name of more than 31 characters is truncated by the
        /// marshaler.
        /// </summary>
        public struct LPTPara
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]
            public string cPortName;
        }

        /// <summary>
        /// Five ints make a 20-byte blittable struct.
        /// </summary>
        public struct LinePrintPara
        {
            public int iStartX;
            public int iStartY;
            public int iEndX;
            public int iEndY;
            public int iLineWidth;
        }

        /// <summary>
        /// 64-bit: 8 + 3 × 4 = 20 bytes, padded to 24 for pointer alignment; 32-bit: 16 bytes with
        /// no padding.
        /// </summary>
        public struct MAXIPrintPara
        {
            public IntPtr cCodeData;
            public int iDataLen;
            public int iStartX;
            public int iStartY;
        }

        /// <summary>
        /// The two fixed 20-byte name blocks sit between int groups. In a 64-bit process that gives
        /// 8 + 16 + 20 + 20 + 16 = 80 bytes.
        /// </summary>
        public struct MixFontPrintPara
        {
            public IntPtr cText;
            public int iStartX;
            public int iCN_StartY;
            public int iXY_Adjust;
            public int iRotate;
            /// <summary>
            /// Both font strings are cut at 19 characters, and reordering the two fields would swap
            /// the bytes the native side reads for each name.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 20)]
            public string cEN_FontType;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 20)]
            public string cCN_FontName;
            public int iWidthMultiple;
            public int iHeightMultiple;
            public int iSpace;
            public int iMirrorEnable;
        }

        /// <summary>
        /// 40 inline bytes plus one int make 44 bytes; cIPAddr holds at most 39 characters.
        /// </summary>
        public struct NetPara
        {
            /// <summary>
            /// The address is carried as text in a fixed inline buffer, not as a numeric address,
            /// so any text form that fits in 39 characters can be passed.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 40)]
            public string cIPAddr;
            public int iNetPort;
        }

        public struct NoVerify25CodePrintPara
        {
            public IntPtr cCodeData;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iType;
            public int iHeight;
            public int iNumber;
            public int iNumberBase;
        }

        /// <summary>
        /// The largest numeric print struct: a pointer followed by thirteen ints, 56 bytes in a
        /// 32-bit process and 64 in a 64-bit one (8 + 52, padded to 64).
        /// </summary>
        public struct PDFPrintPara
        {
            public IntPtr cCodeData;
            public int iDataLen;
            public int iStartX;
            public int iStartY;
            public int iRotate;
            public int iBaseWidth;
            public int iBaseHeight;
            public int iScaleWidth;
            public int iScaleHeight;
            public int iRow;
            public int iColumn;
            public int iCutMode;
            public int iLeve;
            public int iDataMode;
        }

        /// <summary>
        /// As with the other two-dimensional code structs, the byte count travels in iDataLen
        /// beside cCodeData.
        /// </summary>
        public struct QRPrintPara
        {
            public IntPtr cCodeData;
            public int iDataLen;
            public int iStartX;
            public int iStartY;
            public int iWeigth;
            public int iSymbolType;
            public int iLanguageMode;
        }

        /// <summary>
        /// 64-bit: pointer 8, two ints reach 16, the 100-byte name reaches 116, and seven ints give
        /// 144 bytes; 32-bit gives 140.
        /// </summary>
        public struct TruetypePrintPara
        {
            public IntPtr cText;
            public int iStartX;
            public int iStartY;
            /// <summary>
            /// A 100-byte inline block, so at most 99 characters of the font name are sent.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 100)]
            public string cFontName;
            public int iFontHeight;
            public int iFontWidth;
            public int iRotate;
            public int iBold;
            public int iItalic;
            public int iUnderline;
            public int iCharSet;
        }

        /// <summary>
        /// Two ints followed by a 64-byte inline name make 72 bytes on either bitness.
        /// </summary>
        public struct USBPara
        {
            public int iUSBMode;
            public int iDevID;
            /// <summary>
            /// Names longer than 63 characters are truncated when the struct is marshaled.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 64)]
            public string cDevName;
        }
    }
}
