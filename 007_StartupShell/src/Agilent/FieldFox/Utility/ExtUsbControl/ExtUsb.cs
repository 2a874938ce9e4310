using System;
using System.Text;
using System.IO.Ports;
using System.IO;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace Agilent.FieldFox.Utility.ExtUsbControl
{
    public partial class ExtUsb : Stream
    {
        //These structures are used with the EEPROM programming interface methods.
        [StructLayout(LayoutKind.Explicit)]
        public unsafe struct ft_program_data
        {
            /// <summary>
            /// Offsets are set by hand because the struct is passed by pointer to FT_EE_ReadEx and
            /// FT_EE_ProgramEx, so each field must sit at the byte position the native side reads.
            /// Inserting or resizing a field would shift every later field and corrupt the EEPROM
            /// image. The four string slots at offsets 16 to 28 are never filled by the managed
            /// code here, because the strings travel as separate byte arrays in the same calls.
            /// </summary>
            [FieldOffset(0)]
            public uint Signature1;
            [FieldOffset(4)]
            public uint Signature2;
            /// <summary>
            /// Both EEPROM methods set Signature1 to 0 and Signature2 to 0xffffffff before calling
            /// the driver; these two values and Version form the header of every request built
            /// here.
            /// </summary>
            [FieldOffset(8)]
            public uint Version;  //should be set to 4
            //common descriptors
            [FieldOffset(12)]
            public ushort VendorId;
            [FieldOffset(14)]
            public ushort ProductId;
            [FieldOffset(16)]
            public uint Manufacturer;      //ptrs
            [FieldOffset(20)]
            public uint ManufacturerId;
            [FieldOffset(24)]
            public uint Description;
            [FieldOffset(28)]
            public uint SerialNumber;

            /// <summary>
            /// The four 16-bit fields fill offsets 32 to 39 with no gap, so the byte fields that
            /// follow start at 40.
            /// </summary>
            [FieldOffset(32)]
            public ushort MaxPower;
            [FieldOffset(34)]
            public ushort PnP;
            [FieldOffset(36)]
            public ushort SelfPowered;
            [FieldOffset(38)]
            public ushort RemoteWakeup;

            [FieldOffset(40)]
            public byte Rev4;

            [FieldOffset(41)]
            public byte IsoIn;
            [FieldOffset(42)]
            public byte IsoOut;
            [FieldOffset(43)]
            public byte PullDownEnable;
            [FieldOffset(44)]
            public byte SerNumEnable;
            [FieldOffset(45)]
            public byte USBVersionEnable;
            /// <summary>
            /// This two-byte field at 46 follows the five single bytes at 41 to 45, so it stays on
            /// an even offset and leaves no hole before Rev5 at 48.
            /// </summary>
            [FieldOffset(46)]
            public ushort USBVersion;

            [FieldOffset(48)]
            public byte Rev5;

            [FieldOffset(49)]
            public byte IsoInA;
            [FieldOffset(50)]
            public byte IsoInB;
            [FieldOffset(51)]
            public byte IsoOutA;
            [FieldOffset(52)]
            public byte IsoOutB;
            [FieldOffset(53)]
            public byte PullDownEnable5;
            [FieldOffset(54)]
            public byte SerNumEnable5;
            [FieldOffset(55)]
            public byte USBVersionEnable5;
            /// <summary>
            /// Like USBVersion, this 16-bit value follows single bytes at 53 to 55 and lands on the
            /// even offset 56.
            /// </summary>
            [FieldOffset(56)]
            public ushort USBVersion5;
            [FieldOffset(58)]
            public byte AIsHighCurrent;
            [FieldOffset(59)]
            public byte BIsHighCurrent;
            [FieldOffset(60)]
            public byte IFAIsFifo;
            [FieldOffset(61)]
            public byte IFAIsFifoTar;
            [FieldOffset(62)]
            public byte IFAIsFastSer;
            [FieldOffset(63)]
            public byte AIsVCP;
            [FieldOffset(64)]
            public byte IFBIsFifo;
            [FieldOffset(65)]
            public byte IFBIsFifoTar;
            [FieldOffset(66)]
            public byte IFBIsFastSer;
            [FieldOffset(67)]
            public byte BIsVCP;
            [FieldOffset(68)]
            public byte UseExtOsc;
            [FieldOffset(69)]
            public byte HighDriveIOs;
            [FieldOffset(70)]
            public byte EndpointSize;
            [FieldOffset(71)]
            public byte PullDownEnableR;
            [FieldOffset(72)]
            public byte SerNumEnableR;

            [FieldOffset(73)]
            public byte InvertTXD;
            [FieldOffset(74)]
            public byte InvertRXD;
            [FieldOffset(75)]
            public byte InvertRTS;
            [FieldOffset(76)]
            public byte InvertCTS;
            [FieldOffset(77)]
            public byte InvertDTR;
            [FieldOffset(78)]
            public byte InvertDSR;
            [FieldOffset(79)]
            public byte InvertDCD;
            [FieldOffset(80)]
            public byte InvertRI;

            [FieldOffset(81)]
            public byte Cbus0;
            [FieldOffset(82)]
            public byte Cbus1;
            [FieldOffset(83)]
            public byte Cbus2;
            [FieldOffset(84)]
            public byte Cbus3;
            [FieldOffset(85)]
            public byte Cbus4;
            [FieldOffset(86)]
            public byte RIsD2XX;

            [FieldOffset(87)]
            public byte PullDownEnable7;
            [FieldOffset(88)]
            public byte SerNumEnable7;
            [FieldOffset(89)]
            public byte ALSlowSlew;
            [FieldOffset(90)]
            public byte ALSchmittInput;
            [FieldOffset(91)]
            public byte ALDriveCurrent;
            [FieldOffset(92)]
            public byte AHSlowSlew;
            [FieldOffset(93)]
            public byte AHSchmittInput;
            [FieldOffset(94)]
            public byte AHDriveCurrent;
            [FieldOffset(95)]
            public byte BLSlowSlew;
            [FieldOffset(96)]
            public byte BLSchmittInput;
            [FieldOffset(97)]
            public byte BLDriveCurrent;
            [FieldOffset(98)]
            public byte BHSlowSlew;
            [FieldOffset(99)]
            public byte BHSchmittInput;
            [FieldOffset(100)]
            public byte BHDriveCurrent;
            [FieldOffset(101)]
            public byte IFAIsFifo7;
            [FieldOffset(102)]
            public byte IFAIsFifoTar7;
            [FieldOffset(103)]
            public byte IFAIsFastSer7;
            [FieldOffset(104)]
            public byte AIsVCP7;
            [FieldOffset(105)]
            public byte IFBIsFifo7;
            [FieldOffset(106)]
            public byte IFBIsFifoTar7;
            [FieldOffset(107)]
            public byte IFBIsFastSer7;
            [FieldOffset(108)]
            public byte BIsVCP7;
            [FieldOffset(109)]
            public byte PullDownEnable8;
            [FieldOffset(110)]
            public byte SerNumEnable8;
            [FieldOffset(111)]
            public byte ASlowSlew;
            [FieldOffset(112)]
            public byte ASchmittInput;
            [FieldOffset(113)]
            public byte ADriveCurrent;
            [FieldOffset(114)]
            public byte BSlowSlew;
            [FieldOffset(115)]
            public byte BSchmittInput;
            [FieldOffset(116)]
            public byte BDriveCurrent;
            [FieldOffset(117)]
            public byte CSlowSlew;
            [FieldOffset(118)]
            public byte CSchmittInput;
            [FieldOffset(119)]
            public byte CDriveCurrent;
            [FieldOffset(120)]
            public byte DSlowSlew;
            [FieldOffset(121)]
            public byte DSchmittInput;
            [FieldOffset(122)]
            public byte DDriveCurrent;
            [FieldOffset(123)]
            public byte ARIIsTXDEN;
            [FieldOffset(124)]
            public byte BRIIsTXDEN;
            [FieldOffset(125)]
            public byte CRIIsTXDEN;
            [FieldOffset(126)]
            public byte DRIIsTXDEN;
            [FieldOffset(127)]
            public byte AIsVCP8;
            [FieldOffset(128)]
            public byte BIsVCP8;
            [FieldOffset(129)]
            public byte CIsVCP8;
            /// <summary>
            /// 130 is the highest offset, so the layout covers at least 131 bytes; any new field
            /// must go above it, or it will overlay an existing one.
            /// </summary>
            [FieldOffset(130)]
            public byte DIsVCP8;
        }

        #region FTDI driver interface

        #region Constants
        //Baud rate settings, some of these may not be used!!
        public const UInt32 FT_BAUD_300 = 300;
        public const UInt32 FT_BAUD_600 = 600;
        public const UInt32 FT_BAUD_1200 = 1200;
        public const UInt32 FT_BAUD_2400 = 2400;
        public const UInt32 FT_BAUD_4800 = 4800;
        /// <summary>
        /// Only this value and FT_BAUD_38400 are passed by code in this class: 9600 by the
        /// one-argument ExtUsbOpen and by CheckAndProgramFTDI.
        /// </summary>
        public const UInt32 FT_BAUD_9600 = 9600;
        public const UInt32 FT_BAUD_14400 = 14400;
        public const UInt32 FT_BAUD_19200 = 19200;
        /// <summary>
        /// reboot opens its port at this rate.
        /// </summary>
        public const UInt32 FT_BAUD_38400 = 38400;
        public const UInt32 FT_BAUD_57600 = 57600;
        public const UInt32 FT_BAUD_115200 = 115200;
        public const UInt32 FT_BAUD_230400 = 230400;
        public const UInt32 FT_BAUD_460800 = 460800;
        public const UInt32 FT_BAUD_921600 = 921600;

        /// <summary>
        /// The list flags occupy the top bits, so they can be ORed with the small open-by codes
        /// below. For example, FT_LIST_BY_INDEX | FT_OPEN_BY_DESCRIPTION is 0x40000002, the form
        /// ListAttachedUnusedDevices passes.
        /// </summary>
        public const UInt32 FT_LIST_NUMBER_ONLY = 0x80000000;
        public const UInt32 FT_LIST_BY_INDEX = 0x40000000;
        public const UInt32 FT_LIST_ALL = 0x20000000;

        /// <summary>
        /// These two values also serve as the "info" selector in the listing methods: 1 picks
        /// serial numbers and 2 picks descriptions.
        /// </summary>
        public const UInt32 FT_OPEN_BY_SERIAL_NUMBER = 1;
        public const UInt32 FT_OPEN_BY_DESCRIPTION = 2;

        public const byte FT_BITS_8 = 8;
        public const byte FT_BITS_7 = 7;
        public const byte FT_BITS_6 = 6;
        public const byte FT_BITS_5 = 5;

        /// <summary>
        /// These are driver codes, not counts: 0 selects one stop bit, 1 selects one and a half,
        /// and 2 selects two.
        /// </summary>
        public const byte FT_STOP_BITS_1 = 0;
        public const byte FT_STOP_BITS_1_5 = 1;
        public const byte FT_STOP_BITS_2 = 2;

        public const byte FT_PARITY_NONE = 0;
        public const byte FT_PARITY_ODD = 1;
        public const byte FT_PARITY_EVEN = 2;
        public const byte FT_PARITY_MARK = 3;
        public const byte FT_PARITY_SPACE = 4;

        /// <summary>
        /// Each flow mode is a separate bit in the upper byte; the Handshake setter uses NONE,
        /// RTS_CTS and XON_XOFF.
        /// </summary>
        public const ushort FT_FLOW_NONE = 0x0000;
        public const ushort FT_FLOW_RTS_CTS = 0x0100;
        public const ushort FT_FLOW_DTR_DSR = 0x0200;
        public const ushort FT_FLOW_XON_XOFF = 0x0400;

        /// <summary>
        /// The purge masks combine by OR: FT_PURGE_RX | FT_PURGE_TX is 3 and clears both queues in
        /// one call, as the open methods and Purge do.
        /// </summary>
        public const byte FT_PURGE_RX = 1;
        public const byte FT_PURGE_TX = 2;

        public const UInt32 FT_EVENT_RXCHAR = 1;
        public const UInt32 FT_EVENT_MODEM_STATUS = 2;

        /// <summary>
        /// These sizes set the buffers in ReadEEpromData. SerialNumberFieldSize and
        /// DescriptionFieldSize also bound the string scan in ListAttachedDevices, and they equal
        /// the fixed arrays of 16 and 64 bytes in _ft_device_list_info_node.
        /// </summary>
        public const Int32 SerialNumberFieldSize = 16;
        public const Int32 DescriptionFieldSize = 64;
        public const Int32 ManufacturerFieldSize = 64;
        public const Int32 ManufacturerIDFieldSize = 16;
        #endregion

        #region Structures
        /// <summary>
        /// FT_GetDeviceInfoList fills an array of these nodes, so field order and sizes must match
        /// the native element exactly; otherwise every element after the first is read at the wrong
        /// stride.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public unsafe struct _ft_device_list_info_node
        {
            public UInt32 Flags;
            public UInt32 Type;
            public UInt32 ID;
            public UInt32 LocId;
            /// <summary>
            /// Text shorter than the buffer ends in a zero byte. ListAttachedDevices stops at that
            /// zero or at the buffer size, whichever comes first, so a 16-character serial with no
            /// terminator still yields 16 characters.
            /// </summary>
            public fixed byte SerialNumber[16];
            public fixed byte Description[64];
            public UInt32 ftHandle;
        };
        #endregion

        #region DLL calls

        /// <summary>
        /// Two overloads exist because the first argument has two meanings. By reference it
        /// receives the device count (used with FT_LIST_NUMBER_ONLY); by value it is the index to
        /// describe (used with FT_LIST_BY_INDEX).
        /// </summary>
        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_ListDevices(
         ref UInt32 pvArg1,
         [Out] byte[] pvArg2,
         UInt32 dwFlags);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_ListDevices(
         UInt32 pvArg1,
         [Out] byte[] pvArg2,
         UInt32 dwFlags);

        /// <summary>
        /// uiPort is a 0-based device index; on success the driver writes the new handle into
        /// ftHandle, which the callers here pass as m_hPort.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_Open(
         UInt32 uiPort,
         ref UInt32 ftHandle);

        /// <summary>
        /// pvArg1 must be zero-terminated; ToBytes supplies the extra zero byte.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_OpenEx(
         byte[] pvArg1,
         UInt32 dwFlags,
         ref UInt32 ftHandle);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_Close(
         UInt32 ftHandle);

        /// <summary>
        /// The pointer overload reads into memory the caller has pinned; the array overload below
        /// lets the marshaller copy the received bytes back through [Out].
        /// </summary>
        [DllImport("FTD2XX.dll")]
        private static unsafe extern FT_STATUS FT_Read(
         UInt32 ftHandle, void* lpBuffer,
         UInt32 dwBytesToRead,
         ref UInt32 lpdwBytesReturned);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_Read(
        UInt32 ftHandle, [Out] byte[] lpBuffer,
        UInt32 dwBytesToRead,
        ref UInt32 lpdwBytesReturned);

        /// <summary>
        /// dwBytesToRead is the count to send; the number actually sent comes back in
        /// lpdwBytesWritten.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_Write(
         UInt32 ftHandle,
         byte[] lpBuffer,
         UInt32 dwBytesToRead,
         ref UInt32 lpdwBytesWritten);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_SetBaudRate(
         UInt32 ftHandle,
         UInt32 dwBaudRate);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_SetDataCharacteristics(
         UInt32 ftHandle,
         byte uWordLength,
         byte uStopBits,
         byte uParity);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_SetFlowControl(
         UInt32 ftHandle,
         UInt16 usFlowControl,
         byte uXon,
         byte uXoff);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_SetDtr(
         UInt32 ftHandle);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_ClrDtr(
         UInt32 ftHandle);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_SetRts(
         UInt32 ftHandle);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_ClrRts(
         UInt32 ftHandle);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_GetModemStatus(
         UInt32 ftHandle,
         ref UInt32 lpdwModemStatus);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_SetChars(
         UInt32 ftHandle,
         byte uEventCh,
         byte uEventChEn,
         byte uErrorCh,
         byte uErrorChEn);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_Purge(
         UInt32 ftHandle,
         UInt32 dwMask);

        /// <summary>
        /// Timeouts are in milliseconds; every caller in this class passes the shared static
        /// m_ReadTimeout/m_WriteTimeout values.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_SetTimeouts(
         UInt32 ftHandle,
         UInt32 dwReadTimeout,
         UInt32 dwWriteTimeout);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_GetQueueStatus(
         UInt32 ftHandle,
         ref UInt32 lpdwAmountInRxQueue);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_SetBreakOn(
         UInt32 ftHandle);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_SetBreakOff(
         UInt32 ftHandle);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_GetStatus(
         UInt32 ftHandle,
         ref UInt32 lpdwAmountInRxQueue,
         ref UInt32 lpdwAmountInTxQueue,
         ref UInt32 lpdwEventStatus);

        [DllImport("FTD2XX.dll")]
        private unsafe static extern FT_STATUS FT_SetEventNotification(
         UInt32 ftHandle,
         UInt32 dwEventMask,
         void* pvArg);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_ResetDevice(
         UInt32 ftHandle);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_SetDivisor(
         UInt32 ftHandle,
         char usDivisor);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_GetLatencyTimer(
         UInt32 ftHandle,
         ref byte pucTimer);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_SetLatencyTimer(
         UInt32 ftHandle,
         byte ucTimer);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_GetBitMode(
         UInt32 ftHandle,
         ref byte pucMode);

        /// <summary>
        /// ucMask and ucEnable are passed through unchanged by SetBitMode and
        /// SetJtagInterfaceHighZ.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_SetBitMode(
         UInt32 ftHandle,
         byte ucMask,
         byte ucEnable);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_SetUSBParameters(
         UInt32 ftHandle,
         UInt32 dwInTransferSize,
         UInt32 dwOutTransferSize);

        /// <summary>
        /// Besides the struct pointer, the driver receives four byte arrays; WriteEEpromData builds
        /// each one with a trailing zero byte and may pass null for the serial number.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        private static unsafe extern FT_STATUS FT_EE_ProgramEx(
         UInt32 ftHandle,
         ft_program_data* eedata,
         byte[] Manufacturer,
         byte[] ManufacturerID,
         byte[] Description,
         byte[] SerialNumber);

        /// <summary>
        /// The four [Out] arrays are filled by the driver and copied back; ReadEEpromData sizes
        /// them with the *FieldSize constants.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        private unsafe static extern FT_STATUS FT_EE_ReadEx(
         UInt32 ftHandle,
         ft_program_data* pftData,
         [Out] byte[] Manufacturer,
         [Out] byte[] ManufacturerID,
         [Out] byte[] Description,
         [Out] byte[] SerialNumber);


        /* 
        * Device information
        */

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_CreateDeviceInfoList(
         ref UInt32 numDevices);

        /// <summary>
        /// The caller must allocate devInfoListArray with at least the count returned by
        /// FT_CreateDeviceInfoList and pin it; numDevices is updated with the count actually
        /// written.
        /// </summary>
        [DllImport("FTD2XX.dll")]
        private unsafe static extern FT_STATUS FT_GetDeviceInfoList(
         _ft_device_list_info_node* devInfoListArray,
         ref UInt32 numDevices);

        [DllImport("FTD2XX.dll")]
        private static extern FT_STATUS FT_GetDriverVersion(
         UInt32 ftHandle,
         ref int ver);
        #endregion
        #endregion

        /// <summary>
        /// A value of 0 means closed. The open methods call the driver only while it is 0,
        /// ExtUsbClose resets it to 0, and ExtUsbIsOpen tests it.
        /// </summary>
        protected UInt32 m_hPort;
        /// <summary>
        /// Static, so it is shared by all instances; each constructor resets it to FT_LIST_ALL.
        /// </summary>
        protected static UInt32 dwListDescFlags = FT_LIST_ALL;

        /// <summary>
        /// These timeouts are static, so all instances share them: setting ReadTimeout on one
        /// instance changes what another instance sends in its next FT_SetTimeouts call. The open
        /// methods reset both to 100 ms, or to 3000 ms in the no-reader variant.
        /// </summary>
        private static UInt32 m_ReadTimeout = 100;
        private static UInt32 m_WriteTimeout = 100;

        /// <summary>
        /// ReadThread loops while fContinue is true. ExtUsbClose clears the flag before closing the
        /// handle and then joins this thread.
        /// </summary>
        protected Thread pThreadRead;
        protected bool fContinue;

        #region Status enum
        /// <summary>
        /// The values follow the driver's numeric codes: FT_OK is 0 and each later name is one more
        /// than the one before it. Inserting or reordering a member would shift every later code
        /// and misreport driver results.
        /// </summary>
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR,
            FT_INSUFFICIENT_RESOURCES,
            FT_INVALID_PARAMETER,
            FT_INVALID_BAUD_RATE,

            FT_DEVICE_NOT_OPENED_FOR_ERASE,
            FT_DEVICE_NOT_OPENED_FOR_WRITE,
            FT_FAILED_TO_WRITE_DEVICE,
            FT_EEPROM_READ_FAILED,
            FT_EEPROM_WRITE_FAILED,
            FT_EEPROM_ERASE_FAILED,
            FT_EEPROM_NOT_PRESENT,
            FT_EEPROM_NOT_PROGRAMMED,
            FT_INVALID_ARGS,
            FT_OTHER_ERROR
        };

        /// <summary>
        /// The reader thread calls this for every byte it receives, each cast to char, on that
        /// background thread rather than the caller's.
        /// </summary>
        public delegate void ExtUsbReadCallback(char result);

        /// <summary>
        /// Null means bytes read by ReadThread are discarded.
        /// </summary>
        public ExtUsbReadCallback m_callback { get; set; }

        /// <summary>
        /// Opens nothing: Address stays null and Baud stays 0 until they are set or another
        /// constructor is used.
        /// </summary>
        public ExtUsb()
        {
            m_callback = null;
            dwListDescFlags = FT_LIST_ALL;
        }

        /// <summary>
        /// Stores the callback that ReadThread will call once one of the reader-starting open
        /// methods succeeds.
        /// </summary>
        public ExtUsb(ExtUsbReadCallback cb)
        {
            m_callback = cb;
            dwListDescFlags = FT_LIST_ALL;
        }
        #endregion


        #region FtdiBaseClass interface
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="addr">the address of the ESA</param>
        /// <param name="baud">the baud rate to use</param>
        public ExtUsb(string addr, uint baud)
        {
            // Only stored here; Open() later uses Address as the device description and Baud as
            // the rate.
            Address = addr;
            Baud = baud;
            m_callback = null;
            dwListDescFlags = FT_LIST_ALL;
        }

        /// <summary>
        /// The array is one byte longer than the string, so its last byte stays 0 and terminates
        /// the text for FT_OpenEx. For example, "AB" becomes 0x41 0x42 0x00. Characters outside
        /// ASCII are encoded as '?'.
        /// </summary>
        private static byte[] ToBytes(string s)
        {
            byte[] b = new byte[s.Length + 1];
            Encoding.ASCII.GetBytes(s, 0, s.Length, b, 0);
            return b;
        }
        #endregion

        #region async callback interface
        /// <summary>
        /// Each char is cast to a byte, which keeps only its low 8 bits instead of ASCII-encoding
        /// it: 'é' (U+00E9) is sent as 0xE9. An empty string sends zero bytes. Only the driver
        /// status is returned, and the count of bytes actually written is dropped.
        /// </summary>
        public FT_STATUS ExtUsbWrite(string SendStr)
        {
            UInt32 BytesWritten = 0;
            FT_STATUS ftStatus = FT_STATUS.FT_OTHER_ERROR;
            int i;
            byte[] vString = new byte[SendStr.Length];

            //copy the star string to the byte array
            for (i = 0; i <= vString.GetUpperBound(0); i++)
            {
                vString[i] = (byte)SendStr[i];
            }

            i = SendStr.Length;
            ftStatus = FT_Write(m_hPort, vString, (uint)i, ref BytesWritten);

            if (ftStatus != FT_STATUS.FT_OK)
            {
                return ftStatus;
            }

            return FT_STATUS.FT_OK;

        }
        /// <summary>
        /// close the usb port
        /// </summary>
        public void ExtUsbClose()
        {
            // The order matters. Clearing fContinue first makes ReadThread leave its loop once its
            // current read returns, closing the handle follows, and the join waits at most 10000
            // ms. m_hPort is zeroed last, so a second call finds 0 and does nothing.
            if (m_hPort != 0)
            {
                fContinue = false;
                FT_Close(m_hPort);
                if (pThreadRead != null)
                {
                    pThreadRead.Join(10000);
                }
                m_hPort = 0;
            }
        }

        /// <summary>
        /// open the ftdi adapter by its deivce number number
        /// </summary>
        /// <param name="device">the number of the device to open, numbered from 0 (see List_attached_device)</param>
        /// <param name="baud">the baud rate to use</param>
        /// <returns></returns>
        public FT_STATUS ExtUsbOpenByNumber(int device, UInt32 baud)
        {
            // The index is turned into text and parsed back by the string overload, so both forms
            // share one open path.
            return ExtUsbOpenByNumber(device.ToString(), baud);
        }

        public FT_STATUS ExtUsbOpenByNumber(string device, UInt32 baud)
        {
            return ExtUsbOpenByNumber(device, baud, true);
        }

        /// <summary>
        /// If a handle is already open, no open happens and ftStatus stays FT_OTHER_ERROR, so the
        /// setup and reader thread are skipped and the caller gets that error. UInt32.Parse throws
        /// for text that is not a non-negative number; "3" opens index 3.
        /// </summary>
        public FT_STATUS ExtUsbOpenByNumber(string device, UInt32 baud, bool initSerial)
        {
            UInt32 port;

            FT_STATUS ftStatus = FT_STATUS.FT_OTHER_ERROR;
            if (m_hPort == 0)
            {
                port = UInt32.Parse(device);
                ftStatus = FT_Open(port, ref m_hPort);
            }
            if (initSerial && ftStatus == FT_STATUS.FT_OK)
            {
                FT_SetBaudRate(m_hPort, baud);   // gotta do this for the serial port to work!
                FT_Purge(m_hPort, FT_PURGE_RX | FT_PURGE_TX);
                // Both shared timeouts return to 100 ms; the driver call below passes
                // m_ReadTimeout for both arguments, which are equal at this point.
                m_ReadTimeout = m_WriteTimeout = 100;

                //USB timeout settings
                FT_SetTimeouts(m_hPort, m_ReadTimeout, m_ReadTimeout);

                // fContinue must be true before Start, or the loop would exit at once.
                // IsBackground lets the process end without waiting for this thread.
                fContinue = true;
                pThreadRead = new System.Threading.Thread(new ThreadStart(ReadThread));
                pThreadRead.IsBackground = true;
                pThreadRead.Start();
            }

            return ftStatus;
        }

        /// <summary>
        /// open the ftdi adapter
        /// </summary>
        /// <param name="device">address of the device to open, in the form of AT@serial-number or AT@description</param>
        /// <param name="baud">the baud rate to use</param>
        /// <returns></returns>
        public FT_STATUS ExtUsbOpen(string device, UInt32 baud, bool initSerial)
        {
            UInt32 openFlag;

            FT_STATUS ftStatus = FT_STATUS.FT_OTHER_ERROR;
            if (m_hPort == 0)
            {
                // The open is always by description, whatever the text looks like, so device must
                // equal the description reported by the driver, not its serial number.
                openFlag = FT_OPEN_BY_DESCRIPTION;

                byte[] b = ToBytes(device);
                ftStatus = FT_OpenEx(b, openFlag, ref m_hPort);
            }
            if (initSerial && ftStatus == FT_STATUS.FT_OK)
            {
                FT_SetBaudRate(m_hPort, baud);   // gotta do this for the serial port to work!
                FT_Purge(m_hPort, FT_PURGE_RX | FT_PURGE_TX);
                m_ReadTimeout = m_WriteTimeout = 100;

                //USB timeout settings
                FT_SetTimeouts(m_hPort, m_ReadTimeout, m_ReadTimeout);

                fContinue = true;
                pThreadRead = new System.Threading.Thread(new ThreadStart(ReadThread));
                pThreadRead.IsBackground = true;
                pThreadRead.Start();
            }

            return ftStatus;
        }

        public FT_STATUS ExtUsbOpen(string device, UInt32 baud)
        {
            return ExtUsbOpen(device, baud, true);
        }

        /// <summary>
        /// initSerial is false, so the baud argument has no effect, no timeouts are set and no
        /// reader thread starts; the handle is only opened.
        /// </summary>
        public FT_STATUS ExtUsbOpen(string device)
        {
            return ExtUsbOpen(device, FT_BAUD_9600, false);
        }

        public FT_STATUS ExtUsbOpenNoReader(string device, UInt32 baud)
        {

            // Opens by description by default; Open() reaches the driver through this overload.
            return ExtUsbOpenNoReader(device, baud, FT_OPEN_BY_DESCRIPTION);
        }

        public FT_STATUS ExtUsbOpenNoReader(string device, UInt32 baud, UInt32 dwOpenFlag)
        {
            return ExtUsbOpenNoReader(device, baud, dwOpenFlag, true);
        }

        /// <summary>
        /// Same setup as ExtUsbOpen except that no reader thread is started, so bytes stay queued
        /// for Read/ReadLine. Both timeouts become 3000 ms instead of 100, and the open flag is
        /// chosen by the caller.
        /// </summary>
        public FT_STATUS ExtUsbOpenNoReader(string device, UInt32 baud, UInt32 dwOpenFlag, bool initSerial)
        {
            FT_STATUS ftStatus = FT_STATUS.FT_OTHER_ERROR;
            if (m_hPort == 0)
            {
                ftStatus = FT_OpenEx(ToBytes(device), dwOpenFlag, ref m_hPort);
            }
            if (initSerial && ftStatus == FT_STATUS.FT_OK)
            {
                FT_SetBaudRate(m_hPort, baud);   // gotta do this for the serial port to work!
                FT_Purge(m_hPort, FT_PURGE_RX | FT_PURGE_TX);
                m_ReadTimeout = m_WriteTimeout = 3000;

                //USB timeout settings
                FT_SetTimeouts(m_hPort, m_ReadTimeout, m_ReadTimeout);
            }
            return ftStatus;
        }

        /// <summary>
        /// With no open handle this returns FT_OK without calling the driver; GetUsbLatency and
        /// SetUsbLatency behave the same way.
        /// </summary>
        public FT_STATUS SetUsbTransferSize(UInt32 readSz, UInt32 writeSz)
        {
            FT_STATUS ftStatus = FT_STATUS.FT_OK; ;
            if (m_hPort != 0)
            {
                ftStatus = FT_SetUSBParameters(m_hPort, readSz, writeSz);
            }

            return ftStatus;
        }

        public FT_STATUS GetUsbLatency(ref UInt32 latency)
        {
            byte lat = 0;
            FT_STATUS ftStatus = FT_STATUS.FT_OK;
            if (m_hPort != 0)
            {
                ftStatus = FT_GetLatencyTimer(m_hPort, ref lat);
                // latency is written only when a handle is open; otherwise the caller's value is
                // left unchanged.
                latency = lat;
            }
            return ftStatus;
        }

        public FT_STATUS SetUsbLatency(UInt32 ms)
        {
            // The cast keeps only the low 8 bits: 2 stays 2, but 300 becomes 44.
            byte lat = (byte)ms;
            FT_STATUS ftStatus = FT_STATUS.FT_OK;
            if (m_hPort != 0)
            {
                ftStatus = FT_SetLatencyTimer(m_hPort, lat);
            }
            return ftStatus;
        }

        public FT_STATUS SetBitMode(byte mask, byte mode)
        {
            // Unlike the transfer-size and latency setters, this one has no open-handle guard and
            // passes m_hPort even when it is 0.
            return FT_SetBitMode(m_hPort, mask, mode);
        }

        public FT_STATUS GetBitMode(out byte mode)
        {
            mode = 0x0;
            return FT_GetBitMode(m_hPort, ref mode);
        }

        public FT_STATUS ExtUsbWriteByte(byte[] bytes, uint count)
        {
            UInt32 BytesWritten = 0;
            return FT_Write(m_hPort, bytes, count, ref BytesWritten);
        }

        /// <summary>
        /// byteVal is assigned even when nothing arrived; after a timeout with no data it receives
        /// the 0 left in the new one-byte buffer. Check BytesRead through the status, or use Read,
        /// to tell the cases apart.
        /// </summary>
        public FT_STATUS ExtUsbReadByte(ref byte byteVal)
        {
            byte[] byteBuf = new byte[1];

            UInt32 BytesRead = 0;
            FT_STATUS ftStatus = FT_Read(m_hPort, byteBuf, 1, ref BytesRead);
            byteVal = byteBuf[0];
            return ftStatus;
        }

        public FT_STATUS GetDriverVersion(ref int ver)
        {
            return FT_GetDriverVersion(m_hPort, ref ver);
        }

        /// <summary>
        /// check is the given device is open
        /// </summary>
        public bool ExtUsbIsOpen
        {
            get
            {
                return m_hPort != 0;
            }
        }

        /// <summary>
        /// set the device read timeout to t (in ms)  (see FtdiMgr.ReadTimeout also)
        /// </summary>
        /// <param name="t">read timeout in ms</param>
        public void SetReadTimeout(int t)
        {
            // Goes through the ReadTimeout property, which stores the value in the shared static
            // field and pushes both timeouts to the driver.
            ReadTimeout = t;
        }

        /// <summary>
        /// runs in its own thread.  calls the user callback, if registered, when
        /// a character has now been read in
        /// </summary>
        private void ReadThread()
        {
            // Reads one byte per driver call, and the driver's status is not examined: only
            // cntBytesRead decides whether the callback runs. fContinue and m_hPort are checked
            // only between reads, so shutdown waits for the read in progress to return.
            byte[] buf = new byte[1];
            UInt32 cntBytesRead = 0;

            while (fContinue)
            {
                if (m_hPort == 0)
                {
                    return;
                }
                FT_Read(m_hPort, buf, 1, ref cntBytesRead);
                // check if buf was actually read. If not too bad, discard it...
                if (cntBytesRead == 1 && m_callback != null)
                    m_callback((char)buf[0]);
            }
        }
        /// <summary>
        /// initialize the tdo/gpio port to "as-power-up" behavior
        /// </summary>
        /// <returns></returns>
        public static int SetJtagInterfaceHighZ()
        {
            // Uses its own local handle for device index 0 and is independent of any instance's
            // m_hPort. Returns -1 if the open or the bit-mode call fails and 0 on success; once
            // the open has succeeded, the handle is closed on both paths.
            UInt32 hPort = 0;
            FT_STATUS status = FT_STATUS.FT_OTHER_ERROR;

            status = FT_Open(0, ref hPort);
            if (status != FT_STATUS.FT_OK)
            {
                return -1;
            }

            status = FT_SetBitMode(hPort, 0x0, 0x01);
            if (status != FT_STATUS.FT_OK)
            {
                FT_Close(hPort);
                return -1;
            }

            FT_Close(hPort);
            return 0;
        }

        private static string ExtractString(byte[] ba, int len)
        {
            // Any decoding exception is swallowed, and the caller then receives the empty string
            // set here.
            string result = "";
            try
            {
                result = Encoding.ASCII.GetString(ba, 0, len);
            }
            catch (Exception)
            {
                //swallow the exception...
            }
            return (result);
        }


        /// <summary>
        /// Defaults to listing serial numbers rather than descriptions.
        /// </summary>
        public static FT_STATUS ListAttachedDevices(ref ArrayList DevList)
        {
            return ListAttachedDevices(ref DevList, FT_OPEN_BY_SERIAL_NUMBER);
        }

        /// <summary>
        /// get the list of all devices attached to the FTDI driver, opened or not
        /// </summary>
        /// <param name="DevList">gets each device's serial number or description, as info says</param>
        /// <param name="info">FT_OPEN_BY_SERIAL_NUMBER or FT_OPEN_BY_DESCRIPTION</param>
        /// <returns></returns>
        public unsafe static FT_STATUS ListAttachedDevices(ref ArrayList DevList, uint info)
        {
            // Uses the two-step enumeration: first a count, then an array of that size that is
            // pinned with fixed and filled by the driver. Entries are appended, not replaced, so
            // existing items in DevList stay. With zero devices or a failed count, the status is
            // returned and DevList is left untouched.
            UInt32 devNum = 0;
            FT_STATUS ftStatus = FT_CreateDeviceInfoList(ref devNum);
            if (ftStatus != FT_STATUS.FT_OK || devNum == 0)
            {
                return ftStatus;
            }
            _ft_device_list_info_node[] nodes = new _ft_device_list_info_node[devNum];
            fixed (_ft_device_list_info_node* list = nodes)
            {
                ftStatus = FT_GetDeviceInfoList(list, ref devNum);
                for (int i = 0; ftStatus == FT_STATUS.FT_OK && i < devNum; i++)
                {
                    // The same loop serves both selections; info picks which fixed buffer to read
                    // and its size limit. Any value other than FT_OPEN_BY_DESCRIPTION reads serial
                    // numbers.
                    byte* text = info == FT_OPEN_BY_DESCRIPTION ? list[i].Description : list[i].SerialNumber;
                    int size = info == FT_OPEN_BY_DESCRIPTION ? DescriptionFieldSize : SerialNumberFieldSize;
                    int len = 0;
                    // Finds the text length: a serial "AB12" followed by a zero byte gives len 4,
                    // and a serial that fills all 16 bytes gives 16.
                    while (len < size && text[len] != 0)
                    {
                        len++;
                    }
                    DevList.Add(new string((sbyte*)text, 0, len, Encoding.UTF8));
                }
            }
            return ftStatus;
        }

        public static FT_STATUS ListAttachedIntDevices(ref ArrayList DevList)
        {
            UInt32 dwListDescFlags = FT_OPEN_BY_SERIAL_NUMBER;
            return ListAttachedIntDevices(ref DevList, dwListDescFlags);
        }

        public static FT_STATUS ListAttachedExtDevices(ref ArrayList DevList)
        {
            UInt32 dwListDescFlags = FT_OPEN_BY_SERIAL_NUMBER;
            return ListAttachedExtDevices(ref DevList, dwListDescFlags);
        }

        /// <summary>
        /// Keeps only entries that begin with the expected prefix for the chosen info type. DevList
        /// is then replaced by a new list, so the caller's variable points at the filtered list.
        /// Because the listing appends, any entries the caller already had are filtered too.
        /// </summary>
        public static FT_STATUS ListAttachedIntDevices(ref ArrayList DevList, uint info)
        {
            ArrayList trimmedList = new ArrayList();
            FT_STATUS ft_status = ListAttachedDevices(ref DevList, info);
            string strDevice;
            foreach (object device in DevList)
            {
                strDevice = (string)device;
                if (info == FT_OPEN_BY_DESCRIPTION)
                {
                    if (strDevice.StartsWith("FieldFox"))
                    {
                        trimmedList.Add(device);
                    }
                }
                else
                {
                    if (strDevice.StartsWith("AT"))
                    {
                        trimmedList.Add(device);
                    }
                }
            }

            DevList = null;
            DevList = trimmedList;
            return ft_status;
        }

        /// <summary>
        /// Complement of ListAttachedIntDevices: keeps entries that do not begin with the prefix.
        /// For example, serials "AT1" and "XY2" leave only "XY2".
        /// </summary>
        public static FT_STATUS ListAttachedExtDevices(ref ArrayList DevList, uint info)
        {
            ArrayList trimmedList = new ArrayList();
            FT_STATUS ft_status = ListAttachedDevices(ref DevList, info);
            string strDevice;
            foreach (object device in DevList)
            {
                strDevice = (string)device;
                if (info == FT_OPEN_BY_DESCRIPTION)
                {
                    if (!strDevice.StartsWith("FieldFox"))
                    {
                        trimmedList.Add(device);
                    }
                }
                else
                {
                    if (!strDevice.StartsWith("AT"))
                    {
                        trimmedList.Add(device);
                    }
                }
            }

            DevList = null;
            DevList = trimmedList;
            return ft_status;
        }

        public static FT_STATUS ListAttachedUnusedDevices(ref ArrayList DevList)
        {
            return ListAttachedUnusedDevices(ref DevList, FT_OPEN_BY_SERIAL_NUMBER);
        }

        /// <summary>
        /// get the list of all devices attached to the FTDI driver
        /// </summary>
        /// <param name="DevList">the array of strings describing the list of devices in form [serialnumber, IDString]</param>
        /// <returns></returns>
        public static FT_STATUS ListAttachedUnusedDevices(ref ArrayList DevList, uint info)
        {

            // Uses the older list API: first the device count, then one call per index that writes
            // that device's text into a 64-byte buffer. The loop stops at the first failing index
            // and returns its status; entries are appended to DevList.
            FT_STATUS ftStatus = FT_STATUS.FT_OTHER_ERROR;
            UInt32 devNum = 0;
            int i;
            byte[] name = new byte[64];

            // Determine the number of FTDI devices connected to the machine
            ftStatus = FT_ListDevices(ref devNum, null, FT_LIST_NUMBER_ONLY);
            if (ftStatus == FT_STATUS.FT_OK)
            {
                for (i = 0; i < devNum; i++)
                {
                    // The buffer is zeroed for every index so that a shorter name does not keep
                    // trailing bytes from the previous device.
                    Array.Clear(name, 0, name.Length);
                    ftStatus = FT_ListDevices((UInt32)i, name, FT_LIST_BY_INDEX | info);

                    if (ftStatus != FT_STATUS.FT_OK)
                    {
                        break;
                    }
                    // The character count covers all 64 bytes, including the zeros after the text,
                    // so the decoded string carries trailing NUL characters; TrimEnd removes them.
                    // For example, "ABC" plus 61 zero bytes decodes to 64 characters and is
                    // trimmed to "ABC".
                    int bytecnt = Encoding.UTF8.GetCharCount(name);
                    string adesc = Encoding.UTF8.GetString(name, 0, bytecnt);

                    adesc = adesc.TrimEnd('\0');
                    DevList.Add(adesc);
                }
            }
            return ftStatus;
        }

        /// <summary>
        /// read the EEPROM data memory of the FTDI device
        /// </summary>
        /// <param name="eedata"></param>
        /// <param name="Manufacturer"></param>
        /// <param name="ManufacturerID"></param>
        /// <param name="Description"></param>
        /// <param name="SerialNumber"></param>
        /// <returns></returns>
        public unsafe FT_STATUS ReadEEpromData(ref ft_program_data eedata, ref string Manufacturer, ref string ManufacturerID, ref string Description, ref string SerialNumber)
        {

            // The request header (signatures and version 4) is set before the call; the struct
            // lives on the stack, so taking its address needs no pinning.
            ft_program_data data_struct = new ft_program_data();

            data_struct.Signature1 = 0x00000000;
            data_struct.Signature2 = 0xffffffff;
            data_struct.Version = 4;

            ft_program_data* data_ptr = &data_struct;

            byte[] manufacturerBytes = new byte[ManufacturerFieldSize];
            byte[] manufacturerIdBytes = new byte[ManufacturerIDFieldSize];
            byte[] descriptionBytes = new byte[DescriptionFieldSize];
            byte[] serialNumberBytes = new byte[SerialNumberFieldSize];

            FT_STATUS ftStatus = FT_EE_ReadEx(m_hPort, data_ptr, manufacturerBytes, manufacturerIdBytes, descriptionBytes, serialNumberBytes);

            // Each buffer is decoded over its full size and the zero padding is stripped. The
            // outputs are assigned even when the driver call fails; buffers the driver never
            // touched are all zero and come back as empty strings.
            Manufacturer = System.Text.Encoding.ASCII.GetString(manufacturerBytes, 0, ManufacturerFieldSize).TrimEnd('\0');
            ManufacturerID = System.Text.Encoding.ASCII.GetString(manufacturerIdBytes, 0, ManufacturerIDFieldSize).TrimEnd('\0');
            Description = System.Text.Encoding.ASCII.GetString(descriptionBytes, 0, DescriptionFieldSize).TrimEnd('\0');
            SerialNumber = System.Text.Encoding.ASCII.GetString(serialNumberBytes, 0, SerialNumberFieldSize).TrimEnd('\0');
            eedata = data_struct;
            return ftStatus;

        }

        /// <summary>
        /// write the given data into the FTDI's nv memory
        /// </summary>
        /// <param name="Manufacturer"></param>
        /// <param name="ManufacturerID"></param>
        /// <param name="Description"></param>
        /// <param name="SerialNumber"></param>
        /// <returns></returns>
        public unsafe FT_STATUS WriteEEpromData(string Manufacturer, string ManufacturerID, string Description, string SerialNumber)
        {

            // Every EEPROM field except the four strings comes from the fixed values below; all
            // other fields stay 0 from the default struct. The write goes to the device behind
            // m_hPort, so the instance must already be open.
            ft_program_data data_struct = new ft_program_data();

            data_struct.Signature1 = 0x00000000;
            data_struct.Signature2 = 0xffffffff;
            data_struct.Version = 0x4;
            data_struct.VendorId = 0x0403;
            data_struct.ProductId = 0x6011;
            data_struct.ARIIsTXDEN = 0x04;
            data_struct.ASlowSlew = 0x01;
            data_struct.BIsVCP8 = 1;
            data_struct.BSlowSlew = 0x04;
            data_struct.CIsVCP8 = 1;
            data_struct.CSlowSlew = 0x04;
            data_struct.DIsVCP8 = 1;
            data_struct.DSlowSlew = 0x04;
            data_struct.MaxPower = 90;      // 90mA
            data_struct.PnP = 1;
            ft_program_data* ptr = &data_struct;

            Encoding ascii = Encoding.ASCII;
            Encoding unicode = Encoding.Unicode;

            // An empty serial number becomes null, which leads to a null array being passed for it
            // below.
            if (SerialNumber == "")
                SerialNumber = null;

            //encode the text of all the fields into the required array of bytes
            byte[] unicodeBytes = unicode.GetBytes(Manufacturer);
            // The text is converted to ASCII and copied into an array one byte longer, so the last
            // byte stays 0 as a terminator: "AT" becomes 0x41 0x54 0x00. A null Manufacturer,
            // ManufacturerID or Description makes GetBytes throw ArgumentNullException.
            byte[] asciiBytes = Encoding.Convert(unicode, ascii, unicodeBytes);
            byte[] ASCIIArray = new byte[asciiBytes.Length + 1];
            asciiBytes.CopyTo(ASCIIArray, 0);


            unicodeBytes = unicode.GetBytes(ManufacturerID);
            asciiBytes = Encoding.Convert(unicode, ascii, unicodeBytes);
            byte[] ASCIIArrayID = new byte[asciiBytes.Length + 1];
            asciiBytes.CopyTo(ASCIIArrayID, 0);

            unicodeBytes = unicode.GetBytes(Description);
            asciiBytes = Encoding.Convert(unicode, ascii, unicodeBytes);
            byte[] ASCIIArrayDesc = new byte[asciiBytes.Length + 1];
            asciiBytes.CopyTo(ASCIIArrayDesc, 0);

            byte[] ASCIIArraySerialNum = null;
            if (SerialNumber != null)
            {
                unicodeBytes = unicode.GetBytes(SerialNumber);
                asciiBytes = Encoding.Convert(unicode, ascii, unicodeBytes);
                ASCIIArraySerialNum = new byte[asciiBytes.Length + 1];
                asciiBytes.CopyTo(ASCIIArraySerialNum, 0);
            }

            return FT_EE_ProgramEx(m_hPort, ptr, ASCIIArray, ASCIIArrayID, ASCIIArrayDesc, ASCIIArraySerialNum);
        }
        #endregion

        /// <summary>
        /// determine if the ESA-X is using native usb port
        /// </summary>
        /// <returns></returns>
        public static bool IsInternalFTDIPresent()
        {
            // Treats a device as present when its serial begins with the manufacturer prefix and
            // the description at the same index begins with the product prefix. This relies on
            // both listings returning devices in the same order. Listing errors are not checked,
            // and the result stays false when nothing matches.
            ArrayList devlist = new ArrayList();
            ArrayList descList = new ArrayList();

            bool retval = false;

            ListAttachedDevices(ref devlist);

            int ii = 0;
            for (ii = 0; ii < devlist.Count; ii++)
            {
                if (devlist[ii].ToString().StartsWith("AT"))
                {
                    ListAttachedDevices(ref descList, ExtUsb.FT_OPEN_BY_DESCRIPTION);
                    if (descList[ii].ToString().StartsWith("FieldFox"))
                    {
                        retval = true;
                        break;
                    }
                }
            }
            return (retval);
        }

        /// <summary>
        /// Performs the same detection as IsInternalFTDIPresent; if a match is found, it sets the
        /// interface on device 0 to its power-up state and does nothing more.
        /// </summary>
        public static void CheckAndProgramFTDI()
        {
            ArrayList devlist = new ArrayList();
            ArrayList descList = new ArrayList();

            bool found = false;

            ListAttachedDevices(ref devlist);

            int ii = 0;
            for (ii = 0; ii < devlist.Count; ii++)
            {
                if (devlist[ii].ToString().StartsWith("AT"))
                {
                    ListAttachedDevices(ref descList, ExtUsb.FT_OPEN_BY_DESCRIPTION);
                    if (descList[ii].ToString().StartsWith("FieldFox"))
                    {
                        found = true;
                        SetJtagInterfaceHighZ();
                        break;
                    }
                }
            }

            //If device is already in AT mode, don't need to do any reprogramming...
            if (found == false)
            {
                DialogResult res = DialogResult.OK;
                // Repeats while more than four devices are listed; each pass asks the user and
                // re-lists. Cancel returns without programming. If the count is four or fewer from
                // the start, the loop never runs and res keeps its initial OK.
                while (devlist.Count > 4)
                {
                    res = MessageBox.Show("Please remove ALL externally connected USB devices.", "Remove USB devices.",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                    if (res == DialogResult.Cancel)
                        return;

                    devlist.Clear();
                    ExtUsb.ListAttachedDevices(ref devlist);
                }

                if (res == DialogResult.OK)
                {
                    const string ManufacturerStr = "Agilent Technologies";
                    const string ManufacturerID = "AT";
                    const string Description = "FieldFox Hardware";
                    string SerialNumber = null;

                    // Opens device index 0 with the default setup, including the reader thread,
                    // writes the new EEPROM strings with no serial number, and closes again before
                    // re-listing the devices.
                    ExtUsb ftdi = new ExtUsb();
                    ftdi.ExtUsbOpenByNumber("0", ExtUsb.FT_BAUD_9600);
                    ftdi.WriteEEpromData(ManufacturerStr, ManufacturerID, Description, SerialNumber);
                    ftdi.Close();
                    devlist.Clear();

                    // re-enumerate the ports..
                    ExtUsb.ListAttachedDevices(ref devlist);

                    // reboot works through its own new instance, so calling it on the
                    // already-closed ftdi object is enough.
                    ftdi.reboot();
                }
            }
        }

        public void reboot()
        {
            ExtUsb man = null;

            try
            {
                // Opens device index 3 at 38400 baud through the reader-starting path, then tunes
                // it: 64-byte transfers, 2 ms latency and a 1000 ms read timeout. Since the open
                // left the write timeout at 100, the driver receives 1000 and 100.
                man = new ExtUsb();
                man.ExtUsbOpenByNumber("3", ExtUsb.FT_BAUD_38400);
                man.fContinue = false; // stop the reader thread, ReadLine below takes the replies
                man.SetUsbTransferSize(64, 64);
                man.SetUsbLatency(2);
                man.ReadTimeout = 1000;
                man.DiscardOutBuffer();
                Thread.Sleep(100);
                string resp = man.ReadLine();  // there may be an existing '<' to chew up...
                Thread.Sleep(1000);

                // Sends the fixed command line and waits briefly before reading the reply, which
                // ReadLine returns without its line ending.
                man.WriteLine(">06020F0001000100F4");
                Thread.Sleep(100);
                resp = man.ReadLine();
                if (resp == null || !resp.StartsWith("<"))
                {
                    Thread.Sleep(1);
                }
                Thread.Sleep(1000);
            }
            catch
            {
            }
            // Any exception in the sequence is swallowed, and the instance is closed whether or
            // not the steps succeeded.
            if (man != null)
            {
                man.Close();
            }
            man = null;
        }

        /// <summary>
        /// Static pass-through, so callers outside the class can run the two-step enumeration
        /// together with GetDeviceInfoList.
        /// </summary>
        public static FT_STATUS CreateDeviceInfoList(ref UInt32 numDevices)
        {
            return FT_CreateDeviceInfoList(ref numDevices);
        }

        public unsafe static FT_STATUS GetDeviceInfoList(_ft_device_list_info_node* devInfoListArray, ref UInt32 numDevices)
        {
            return FT_GetDeviceInfoList(devInfoListArray, ref numDevices);
        }

        #region FtdiBaseClass interface
        /// <summary>
        /// Used by Open() as the device description passed to FT_OpenEx.
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// the baud rate to run at.  this will apply to the next time the device is opened
        /// </summary>
        public uint Baud { get; set; }
        #endregion

        #region Stream interface

        /// <summary>
        /// get whether the device is readable
        /// </summary>
        public override bool CanRead
        {
            get { return true; }
        }

        /// <summary>
        /// get whether the device is seekable
        /// </summary>
        public override bool CanSeek
        {
            get { return false; }
        }

        /// <summary>
        /// get whether the device is writable
        /// </summary>
        public override bool CanWrite
        {
            get { return true; }
        }

        /// <summary>
        /// open the FTDI device using its already-specified address (see ::Address) and the specified
        /// baudrate (see ::Baud)
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            // Closing first matters: the open path does nothing while m_hPort is non-zero. The
            // device opens by description, with 3000 ms timeouts and no reader thread, and the
            // method returns true only for FT_OK.
            ExtUsbClose();

            return FT_STATUS.FT_OK == ExtUsbOpenNoReader(Address, Baud);
        }

        /// <summary>
        /// close the device
        /// </summary>
        public override void Close()
        {
            ExtUsbClose();
        }

        /// <summary>
        /// clear all data from the in buffer
        /// </summary>
        public void DiscardInBuffer()
        {
            // Failures are reported only through the ErrorReceived event; with no subscriber they
            // pass silently and no exception is thrown. The other purge methods work the same way.
            FT_STATUS status = FT_Purge(m_hPort, FT_PURGE_RX);
            if (status != FT_STATUS.FT_OK)
            {
                if (FtdiSerialErrorReceived != null) { FtdiSerialErrorReceived("DiscardInBuffer error."); }
            }
        }

        /// <summary>
        /// clear all data from the out buffer (any write operations currently)
        /// in progress will return an error
        /// </summary>
        public void DiscardOutBuffer()
        {
            FT_STATUS status = FT_Purge(m_hPort, FT_PURGE_TX);
            if (status != FT_STATUS.FT_OK)
            {
                if (FtdiSerialErrorReceived != null) { FtdiSerialErrorReceived("DiscardOutBuffer error."); }
            }
        }

        /// <summary>
        /// purge both in and out buffers
        /// </summary>
        public void Purge()
        {
            FT_STATUS status = FT_Purge(m_hPort, FT_PURGE_RX | FT_PURGE_TX);
            if (status != FT_STATUS.FT_OK)
            {
                if (FtdiSerialErrorReceived != null) { FtdiSerialErrorReceived("Purge error."); }
            }

        }

        /// <summary>
        /// flush
        /// </summary>
        public override void Flush()
        {
            // Flush discards the unsent transmit queue through a purge instead of waiting for it
            // to drain.
            DiscardOutBuffer();
        }

        /// <summary>
        /// get the length of the device - not implemented in this class
        /// </summary>
        public override long Length
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// get/set the position with the device - not implemented in this class
        /// </summary>
        public override long Position
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// read data from the device
        /// </summary>
        /// <param name="buffer">the buffer of bytes to read into</param>
        /// <param name="offset">the offset within the buffer to start storing at</param>
        /// <param name="count">the number of bytes to read</param>
        /// <returns></returns>
        public override int Read(byte[] buffer, int offset, int count)
        {
            // Returns at most one byte per call, because max_size is 1 whatever count is, so
            // callers must loop. A return of 0 means the read timed out with no data; ReadLine
            // stops on that.
            UInt32 rxsize = 0;

            const uint max_size = 1;

            byte[] buf;

            // kludgy bit of code ;-(  FT_Read() doesn't handle the offset argument, so we have to assure its zero
            // and make an additional copy of the data *after* the FT_Read (which interestingly) seems to block
            // despite specifying .ReadTimeout... such is the joy of FT_Read..
            if (offset <= 0)
            {
                buf = buffer;
            }
            else
            {
                // With a positive offset, the read goes into a temporary buffer and is copied
                // afterwards. For offset 5 and count 10, a 10-byte buffer is used and the received
                // byte lands at buffer[5].
                buf = new byte[count];
            }

            UInt32 cnt = Math.Min(max_size, (uint)count);
            FT_STATUS status = FT_Read(m_hPort, buf, cnt, ref rxsize);

            // When the read fails and an error handler is subscribed, the copy is skipped but
            // rxsize is still returned.
            if (status != FT_STATUS.FT_OK && FtdiSerialErrorReceived != null)
            {
                FtdiSerialErrorReceived("FT_Read error");
            }
            else
            {
                if (offset > 0)
                {
                    Array.Copy(buf, 0, buffer, offset, (int)rxsize);
                }
            }

            return ((int)rxsize);
        }

        /// <summary>
        /// seek- not implemented in this class
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="origin"></param>
        /// <returns></returns>
        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// set the length of the device- not implemented in this class
        /// </summary>
        /// <param name="value"></param>
        public override void SetLength(long value)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// write data to the device
        /// </summary>
        /// <param name="buffer">the buffer of bytes to write</param>
        /// <param name="offset">the offset within the buffer to start writing at</param>
        /// <param name="count">the number of bytes to write</param>
        /// <returns></returns>
        public override void Write(byte[] buffer, int offset, int count)
        {
            // This check needs buffer to be non-null. The checks below report through the event
            // but do not stop the write.
            if ((offset + count) > buffer.Length)
            {
                throw new ArgumentException("buffer length less than offset+count");
            }

            if (buffer == null)
            {
                if (FtdiSerialErrorReceived != null) { FtdiSerialErrorReceived("Null buffer"); }
            }
            if (offset < 0)
            {
                if (FtdiSerialErrorReceived != null) { FtdiSerialErrorReceived("Argument out of range. Offset < 0"); }
            }
            if (count < 0)
            {
                if (FtdiSerialErrorReceived != null) { FtdiSerialErrorReceived("Argument out of range. count < 0"); }
            }

            byte[] buf = buffer;
            // Copies the requested slice to a fresh array starting at index 0: buffer "abcde" with
            // offset 2 and count 3 sends "cde".
            if (offset > 0)
            {
                // Hacking around the FT_Write because it just doesn't work as expected when the offset is specified..
                buf = new byte[count];
                Array.Copy(buffer, offset, buf, 0, buf.Length);
            }

            UInt32 rxsize = 0;
            FT_STATUS status = FT_Write(m_hPort, buf, (uint)count, ref rxsize);
            if (status != FT_STATUS.FT_OK)
            {
                if (FtdiSerialErrorReceived != null) { FtdiSerialErrorReceived("FT_Write error"); }
            }
        }

        private byte[] GetByteArray(string str)
        {
            // Appends Environment.NewLine to the text before ASCII encoding.
            return Encoding.ASCII.GetBytes(str + Environment.NewLine);
        }

        /// <summary>
        /// write the given string out the usb interface
        /// (appends a "\r\n" at the end of the string)
        /// </summary>
        /// <param name="s"></param>
        public void WriteLine(string s)
        {
            // The newline is appended here and again in GetByteArray, but Write is given the
            // length of this once-extended string. For "AB" on Windows, s is "AB\r\n" (4
            // characters), bytes holds 6, and only the first 4 are sent, so the line goes out with
            // a single line ending.
            s = s + Environment.NewLine;
            byte[] bytes = GetByteArray(s);
            Write(bytes, 0, s.Length);
        }

        /// <summary>
        /// the handshake (sets the device flow control)
        /// </summary>
        public Handshake Handshake
        {
            get
            {
                return m_Handshake;
            }
            set
            {
                // The stored value changes before the driver call, so the getter returns the
                // requested mode even if the driver rejects it. Any mode other than None,
                // RequestToSend and XOnXOff, such as RequestToSendXOnXOff, is sent as no flow
                // control. 0x11 and 0x13 are always passed as the Xon and Xoff bytes.
                m_Handshake = value;
                FT_STATUS status;
                if (m_Handshake == Handshake.None)
                {
                    status = FT_SetFlowControl(m_hPort, FT_FLOW_NONE, 0x11, 0x13);
                }
                else if (m_Handshake == Handshake.RequestToSend)
                {
                    status = FT_SetFlowControl(m_hPort, FT_FLOW_RTS_CTS, 0x11, 0x13);
                }
                else if (m_Handshake == Handshake.XOnXOff)
                {
                    status = FT_SetFlowControl(m_hPort, FT_FLOW_XON_XOFF, 0x11, 0x13);
                }
                else
                {
                    status = FT_SetFlowControl(m_hPort, FT_FLOW_NONE, 0x11, 0x13);
                }
                if (status != FT_STATUS.FT_OK)
                {
                    if (FtdiSerialErrorReceived != null) { FtdiSerialErrorReceived("FT_Write error"); }
                }
            }
        }


        /// <summary>
        /// read a line from the device
        /// </summary>
        /// <returns></returns>
        public string ReadLine()
        {
            byte[] buf = new byte[1];
            StringBuilder str = new StringBuilder();
            int cnt = 0;
            bool afterReturn = false;

            // Builds the line one byte at a time. A '\r' sets afterReturn, a '\n' right after it
            // ends the line, and any other byte clears the flag, so a lone '\r' stays in the text.
            // For the bytes 'O','K','\r','\n', the builder holds "OK\r\n" and "OK" is returned.
            do
            {
                cnt = Read(buf, 0, 1);
                if (cnt > 0)
                {
                    str.Append((char)buf[0]);

                    if (buf[0] == '\r')
                    {
                        afterReturn = true;
                    }
                    else if (afterReturn && buf[0] == '\n')
                    {
                        string s = str.ToString();
                        return s.Substring(0, s.Length - 2);
                    }
                    else
                    {
                        afterReturn = false;
                    }
                }
            } while (cnt > 0);
            // Reached when a read times out with no data: the partial text is returned as is,
            // including any '\r' already read, or the empty string if nothing arrived.
            return str.ToString();
        }

        /// <summary>
        /// Get/set the read timeout
        /// </summary>
        public override int ReadTimeout
        {
            get { return (int)m_ReadTimeout; }
            set
            {
                // The unchecked cast turns a negative value into a large unsigned one: -1 becomes
                // 4294967295. Both stored timeouts are pushed to the driver on every set.
                m_ReadTimeout = (UInt32)value;
                FT_STATUS status = FT_SetTimeouts(m_hPort, m_ReadTimeout, m_WriteTimeout);
                if (status != FT_STATUS.FT_OK)
                {
                    if (FtdiSerialErrorReceived != null) { FtdiSerialErrorReceived("Failed setting timeout."); }
                }
            }
        }

        /// <summary>
        /// Get/set the write timeout
        /// </summary>
        public override int WriteTimeout
        {
            get { return (int)m_WriteTimeout; }
            set
            {
                // Like the read setter, this writes the shared static field and resends both
                // values, so it also affects other instances' next timeout update.
                m_WriteTimeout = (UInt32)value;
                FT_STATUS status = FT_SetTimeouts(m_hPort, m_ReadTimeout, m_WriteTimeout);
                if (status != FT_STATUS.FT_OK)
                {
                    if (FtdiSerialErrorReceived != null) { FtdiSerialErrorReceived("Failed setting timeout."); }
                }
            }
        }

        /// <summary>
        /// free up resources
        /// </summary>
        /// <param name="disposing">flag to start disposing</param>
        protected override void Dispose(bool disposing)
        {
            // ExtUsbClose does nothing when the handle is already 0, so reaching it from both
            // Close and Dispose causes no second close.
            base.Dispose(disposing);
            ExtUsbClose();
        }

        #endregion

        #region Serial Port impersonation methods (for drop-in replacement)

        /// <summary>
        /// MethodImplOptions.Synchronized locks the instance around subscribe and unsubscribe; the
        /// error paths read FtdiSerialErrorReceived directly and invoke it only when it is
        /// non-null.
        /// </summary>
        public event FtdiSerialErrorReceivedEventHandler ErrorReceived
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                FtdiSerialErrorReceived += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                FtdiSerialErrorReceived -= value;
            }
        }
        /// <summary>
        /// Backing delegate for ErrorReceived; the Discard, Purge, Read, Write, Handshake and
        /// timeout members raise it with a short message instead of throwing.
        /// </summary>
        private FtdiSerialErrorReceivedEventHandler FtdiSerialErrorReceived;
        private Handshake m_Handshake;

        /// <summary>
        /// The single string argument carries the text of the failed step, for example "FT_Write
        /// error" or "Failed setting timeout.".
        /// </summary>
        public delegate void FtdiSerialErrorReceivedEventHandler(string err);

        /// <summary>
        /// get an object that can be use for reading/writing the device
        /// </summary>
        public Stream BaseStream { get { return (this); } }

        #endregion
    }
}
