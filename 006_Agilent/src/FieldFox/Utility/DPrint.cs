/*
 * Static debug-output hub that writes text to any mix of the console, a serial port and a TCP
 * socket. Each Print call is filtered by a per-id flag table in which only id 0 starts enabled.
 * SplashScreen writes go only to the socket and ignore the ids. A failed socket write closes the
 * socket so that later output skips it.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.IO;
using System.IO.Ports;

namespace Agilent.FieldFox.Utility
{
    public class DPrint
    {
        /// <summary>
        /// Console and serial output start off until enabled.
        /// </summary>
        private static bool m_Serial = false,
        m_Console = false,
        m_DebugOutput = true;

        public static void EnableConsole(bool enable) { m_Console = enable; }
        /// <summary>
        /// This function is intended to print to a COM port/fakecom/debugger
        /// </summary>
        public static void EnableSerial(bool enable) { m_Serial = enable; }

        private static TextWriter m_Socket = null;
        private static TcpClient m_LogClient = null;
        private static NetworkStream m_NetworkStream = null;

        public static void EnableSocket(string hostName, int port)
        {
            try
            {
                // default to localhost
                if (hostName == null)
                    hostName = "localhost";

                // Any failure while connecting is swallowed, leaving socket output off.
                m_LogClient = new TcpClient(hostName, port);
                
                // get a network stream to the server
                m_NetworkStream = m_LogClient.GetStream();

                // This runs before m_Socket is assigned and uses id 1, which is off unless
                // EnableID(1, true) was called first, so it never reaches the socket.
                Print(1, "Console output on {0}:{1}\n", hostName, port);

                m_Socket = new StreamWriter(m_NetworkStream);
            }
            catch
            {
            }
        }

        /// <summary>
        /// This function closes the network socket.
        /// </summary>
        public static void CloseSocket()
        {
            if (m_Socket != null)
            {
                // The writer, stream and client are closed together, but only the writer reference
                // is reset, because that is the field Print and SplashScreen test.
                m_Socket.Close();
                m_NetworkStream.Close();
                m_LogClient.Close();
                m_Socket = null;
            }
        }

        /// <summary>
        /// Enables or disables the debug trace flag.
        /// </summary>
        public static void EnableDebugTrace(bool enable) { m_DebugOutput = enable; }

        static private string m_comport = "COM1";
        static private int m_baudrate = 115200;
        static private Parity m_parity = Parity.None;
        static private int m_databits = 8;
        static private StopBits m_stopbits = StopBits.One;
        static private SerialPort m_SerialPort;

        /// <summary>
        /// One flag per id, so ids must be 0 to 99; any other id makes Print or EnableID throw
        /// IndexOutOfRangeException.
        /// </summary>
        static bool[] m_ids = new bool[100];

        public static int IDCount { get { return m_ids.Length; } }

        public static void EnableID(int id, bool enable)
        {
            m_ids[id] = enable;
        }

        class Initter
        {
            public Initter()
            {
                m_ids[0] = true;
            }
        }

        /// <summary>
        /// Static initializers run in textual order, so m_ids is allocated before this constructor
        /// sets id 0. Placing this line above m_ids would dereference null.
        /// </summary>
        static Initter m_Initter = new Initter();

        /// <summary>
        /// SerialPort settable property
        /// </summary>
        static public SerialPort SerialPort
        {
            set
            {
                m_SerialPort = value;
            }
            get
            {
                return m_SerialPort;
            }
        }

        /// <summary>
        /// Print to the enabled outputs.
        /// </summary>
        static public void Print(int id, string s)
        {
            if (m_ids[id] == false)
            {
                return;
            }

            if (m_Console)
            {
                // Console and serial receive the text unchanged, while the socket gets WriteLine,
                // which adds a line break.
                Console.Write(s);
            }
            if (m_Serial)
            {
                // Unless a port was assigned through SerialPort, the first serial write opens COM1
                // at 115200 baud, 8 data bits, no parity and one stop bit.
                COMPort.Write(s);
            }
            if (m_Socket != null)
            {
                try
                {
                    m_Socket.WriteLine(s);
                    m_Socket.Flush();
                }
                catch
                {
                    // After a failed write, socket output stays off until EnableSocket is called
                    // again.
                    m_Socket.Close();
                    m_Socket = null;
                }
            }
        }
        static public void Print(int id, string s, params object[] o)
        {
            if (m_ids[id] == false)
            {
                return;
            }

            if (m_Console)
            {
                Console.Write(s, o);
            }
            if (m_Serial)
            {
                COMPort.Write(FmtString(s, o));
            }
            if (m_Socket != null)
            {
                try
                {
                    m_Socket.WriteLine(s, o);
                    m_Socket.Flush();
                }
                catch
                {
                    m_Socket.Close();
                    m_Socket = null;
                }
            }

        }
        static public void SplashScreen(string s, params object[] o)
        {
            if (m_Socket != null)
            {
                try
                {
                    m_Socket.WriteLine(s, o);
                    m_Socket.Flush();
                }
                catch
                {
                    m_Socket.Close();
                    m_Socket = null;
                }
            }
        }

        static string FmtString(string s, object[] o)
        {
            StringBuilder sb = new StringBuilder();
            // A null provider makes the current culture format the arguments.
            sb.AppendFormat(null, s, o);
            return sb.ToString();
        }

        static SerialPort COMPort
        {
            get
            {
                if (m_SerialPort == null)
                {
                    m_SerialPort = new SerialPort(m_comport, m_baudrate,
                        m_parity, m_databits, m_stopbits);
                    m_SerialPort.Open();
                }

                return m_SerialPort;
            }
        }
    }
}
