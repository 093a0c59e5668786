/*
 * Opens a TCP connection to a host and port within a timeout, as a reachability check for a
 * network printer. Callers construct it, read IsConnected, and then call DisConnect.
 */
using System;
using System.Net.Sockets;

namespace LabelPrinterV3.Utils
{
    /// <summary>
    /// 到网络打印机端口的 TCP 连接，用于检测打印机是否在线
    /// </summary>
    public class TelnetConnection
    {
        private TcpClient tcpSocket;

        /// <summary>
        /// 连接；超时抛出 TimeoutException，拒绝连接抛出 SocketException
        /// </summary>
        public TelnetConnection(string host, int port, int timeoutMs)
        {
            tcpSocket = new TcpClient();
            IAsyncResult ar = tcpSocket.BeginConnect(host, port, null, null);
            if (!ar.AsyncWaitHandle.WaitOne(timeoutMs))
            {
                tcpSocket.Close();
                throw new TimeoutException("连接" + host + ":" + port + "超时");
            }
            // EndConnect rethrows a failed connection, such as a refused port, as a
            // SocketException.
            tcpSocket.EndConnect(ar);
        }

        public bool IsConnected
        {
            get { return tcpSocket != null && tcpSocket.Connected; }
        }

        public void DisConnect()
        {
            if (tcpSocket != null)
            {
                tcpSocket.Close();
                // Setting the client to null makes later DisConnect calls do nothing and makes
                // IsConnected return false.
                tcpSocket = null;
            }
        }
    }
}
