/*
 * Listens for TCP connections on a given port and raises m_StreamsReadLine once for each text line
 * any client sends. The constructor resolves "localhost", starts the listener and queues
 * DoClientAccepting on the thread pool. That loop hands each accepted client to its own
 * ProcessClient work item. So handlers run on pool threads, possibly several at once. If creating
 * or starting the listener fails, m_TcpServer is left null and no accept loop runs.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;

namespace StartupShell
{
    class AllStreamsTcpListener
    {
        public delegate void AllStreamsInDelegate(string response);
        /// <summary>
        /// Raised with each received line, without its line terminator, on the pool thread serving
        /// that client.
        /// </summary>
        public event AllStreamsInDelegate m_StreamsReadLine;
        private TcpListener m_TcpServer;

        /// <summary>
        /// m_TcpServer will be null if there was an error
        /// </summary>
        public AllStreamsTcpListener(int port)
        {
            string host = "localhost";
            // The lookup is outside the try, so an exception from it leaves the constructor. Only
            // the first resolved address is bound, whichever family DNS returns first.
            IPHostEntry ipHostInfo = Dns.GetHostEntry(host);
            IPAddress[] addr = ipHostInfo.AddressList;
            IPAddress ipAddr = IPAddress.Parse(addr[0].ToString());
            
            try
            {
                m_TcpServer = new TcpListener(ipAddr, port);
                m_TcpServer.Start();
                ThreadPool.QueueUserWorkItem(new WaitCallback(DoClientAccepting), m_TcpServer);
            }
            catch
            {
                m_TcpServer = null;
            }
        }

        private void DoClientAccepting(object server)
        {
            TcpListener listener = (TcpListener)server;

            while (true)
            {
                // Blocks until the next connection. Handing the client off at once lets the loop
                // go straight back to accepting.
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(ProcessClient, client);
            }
        }

        private void ProcessClient(object state)
        {
            TcpClient client = (TcpClient)state;
            try
            {
                using (NetworkStream netStrm = client.GetStream())
                {
                    StreamReader strmReader = new StreamReader(netStrm);
                    bool isContinue = true;
                    do
                    {
                        try
                        {
                            // Returns null once the client closes its sending side, which ends
                            // this client's loop.
                            string recvString = strmReader.ReadLine();
                            if (recvString != null)
                            {
                                if (m_StreamsReadLine != null)
                                {
                                    // An exception thrown by a handler is caught by the catch
                                    // below and ends this client's session.
                                    m_StreamsReadLine(recvString);
                                }
                            }
                            else
                            {
                                isContinue = false;
                            }
                        }
                        catch
                        {
                            // Any exceptions stop listening
                            isContinue = false;
                        }
                    } while (isContinue);
                }
            }
            finally
            {
                if (client != null) client.Close();
            }
        }
    }
}
