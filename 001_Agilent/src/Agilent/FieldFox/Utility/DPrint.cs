/*
 * Routes debug text to any of three outputs: the console, a serial port and a TCP socket, each
 * switched on separately and held as shared static state. Print drops a message unless its id is
 * enabled in a 100-entry table where only id 0 starts on, then writes it to each output that is
 * on. SplashScreen skips the id table and writes only to the socket. EnableSocket must connect
 * before any socket or splash output appears. Any later socket write failure closes the writer and
 * turns socket output off for the rest of the run.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.IO;
using System.Net.Sockets;

namespace Agilent.FieldFox.Utility
{
    public class DPrint
    {
        private static bool m_Serial = false;
        private static bool m_Console = false;
        private static bool m_DebugOutput = true;

        private static TextWriter m_Socket = null;
        private static TcpClient m_LogClient = null;
        private static NetworkStream m_NetworkStream = null;

        /// <summary>
        /// Enable/disable console logging. Static function, applied to all messages.
        /// </summary>
        /// <param name="enable"></param>
        public static void EnableConsole(bool enable)
        {
            m_Console = enable;
        }

        /// <summary>
        /// Enable/disable serial port logging. Static function, applied to all messages.
        /// </summary>
        /// <param name="enable"></param>
        public static void EnableSerial(bool enable)
        {
            m_Serial = enable;
        }

        /// <summary>
        /// Enable/disable TCP on a socket. Host and Port are required. Static function, applied to all messages.
        /// </summary>
        /// <param name="hostName"></param>
        /// <param name="port"></param>
        public static void EnableSocket(string hostName, int port)
        {
            // Any failure to connect or to get the stream is swallowed, leaving m_Socket null, so
            // later socket writes are skipped without notice.
            try
            {
                if (hostName == null)
                {
                    // A null host means the local machine; ClearStorage passes null with port
                    // 13100.
                    hostName = "localhost";
                }
                m_LogClient = new TcpClient(hostName, port);
                m_NetworkStream = m_LogClient.GetStream();
                // This runs before m_Socket is set, so the message can reach only the console or
                // serial port, and only if one of them was enabled.
                DPrint.Print(1, "Console output on {0}:{1}\n", hostName, port);
                m_Socket = new StreamWriter(m_NetworkStream);
            }
            catch {
            }
        }

        /// <summary>
        /// Close the console socket
        /// </summary>
        public static void CloseSocket()
        {
            // Closes the writer, stream and client in that order. m_Socket is the only field
            // cleared, and it is the field every write checks.
            if(m_Socket != null)
            {
                m_Socket.Close();
                m_NetworkStream.Close();
                m_LogClient.Close();
                m_Socket = null;
            }
        }

        /// <summary>
        /// Enable/disable debug trace. Static function, applied to all messages.
        /// </summary>
        /// <param name="enable"></param>
        public static void EnableDebugTrace(bool enable)
        {
            m_DebugOutput = enable;
        }

        /// <summary>
        /// Get number of ids supported by DPrint.
        /// </summary>
        public static int IDCount
        {
            get
            {
                return m_ids.Length;
            }
        }

        /// <summary>
        /// Enable/disable a specific id. Static function, some ids are reserved.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="enable"></param>
        public static void EnableID(int id, bool enable)
        {
            // id must be within 0 to 99 or the array access throws; the same holds for the id
            // passed to Print.
            m_ids[id] = enable;
        }

        /// <summary>
        /// Indexed by message id; every entry is false until InitIDs sets entry 0.
        /// </summary>
        private static bool[] m_ids = new bool[100];

        
        private static void InitIDs()
        {
            m_ids[0] = true;
        }

        /// <summary>
        /// Initialize DPrint
        /// </summary>
        private class Initter
        {
            public Initter()
            {
                InitIDs();
            }
        }

        /// <summary>
        /// Static field initializers run in textual order, so m_ids is allocated before this
        /// constructor calls InitIDs. Moving this field above m_ids would make InitIDs hit a null
        /// array.
        /// </summary>
        private static Initter m_Initter = new Initter();

        private static SerialPort m_SerialPort;
        private static String m_comport = "COM1";
        private static Int32 m_baudrate = 115200;
        private static Parity m_parity = Parity.None;
        private static Int32 m_databits = 8;
        private static StopBits m_stopbits = StopBits.One;

        /// <summary>
        /// Serial port for debug output
        /// </summary>
        public static SerialPort SerialPort
        {
            get
            {
                return m_SerialPort;
            }
            set
            {
                m_SerialPort = value;
            }
        }

        /// <summary>
        /// Creates and opens the port on first use from the settings above (COM1, 115200, no
        /// parity, 8 data bits, one stop bit), unless the SerialPort property was given a port first.
        /// </summary>
        private static SerialPort COMPort
        {
            get
            {
                if (m_SerialPort == null)
                {
                    m_SerialPort = new SerialPort(m_comport, m_baudrate, m_parity, m_databits, m_stopbits);
                    m_SerialPort.Open();
                }
                return m_SerialPort;
            }
        }

        /// <summary>
        /// Print a message
        /// </summary>
        /// <param name="id"></param>
        /// <param name="s"></param>
        public static void Print(int id, string s)
        {
            if (!m_ids[id])
                return;
            if (m_Console)
            {
                Console.Write(s);
            }
            if (m_Serial)
            {
                COMPort.Write(s);
            }
            // The socket gets WriteLine, which adds a line break that the console and serial
            // writes do not add.
            if (m_Socket != null)
            {
                // Flushing after each write sends the line at once. On failure the writer is
                // closed and dropped, so later messages skip the socket.
                try
                {
                    m_Socket.WriteLine(s);
                    m_Socket.Flush();
                }
                catch
                {
                    m_Socket.Close();
                    m_Socket = null;
                }
            }
        }

        /// <summary>
        /// Print a formatted message
        /// </summary>
        /// <param name="id"></param>
        /// <param name="s"></param>
        /// <param name="o"></param>
        public static void Print(int id, string s, params object[] o)
        {
            if (!m_ids[id])
                return;

            // Each output formats s with o on its own: the console and the socket through their
            // composite formatting, the serial port through FmtString.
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

        /// <summary>
        /// Writes a formatted line straight to the socket, ignoring the id table and the console
        /// and serial switches. Splash messages therefore go nowhere unless EnableSocket connected.
        /// </summary>
        public static void SplashScreen(string s, params object[] o)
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

        /// <summary>
        /// Formatting helper that uses String.Format()
        /// </summary>
        /// <param name="s">formatting string</param>
        /// <param name="o">array for objects to format</param>
        /// <returns>formatted string</returns>
        private static string FmtString(string s, object[] o)
        {
            StringBuilder sb = new StringBuilder();
            
            // A null provider makes AppendFormat use the current culture.
            sb.AppendFormat(null, s, o);
            
            return sb.ToString();
        }
    }
}
