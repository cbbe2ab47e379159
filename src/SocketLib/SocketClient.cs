using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SocketLib
{
    /// <summary>
    /// 消息服务客户端：UTF-8 文本，每行一条消息；接收线程对每条消息触发 OnMsgReceived
    /// </summary>
    public class SocketClient
    {
        public delegate void ReceiveMsgHandler(string message);
        public delegate void SendCompleted(bool isno);

        public event ReceiveMsgHandler OnMsgReceived;
        public event SendCompleted OnSended;

        private readonly string ip;
        private readonly int port;
        private TcpClient client;
        private StreamWriter writer;

        /// <summary>
        /// 最后一次收到消息的时间
        /// </summary>
        public DateTime ReceiveTime { get; set; }

        public SocketClient(string ip, int port)
        {
            this.ip = ip;
            this.port = port;
        }

        public bool Connect()
        {
            try
            {
                this.client = new TcpClient();
                this.client.Connect(this.ip, this.port);
                NetworkStream stream = this.client.GetStream();
                // UTF8Encoding(false) writes no byte-order mark, so the server's first line starts
                // with the message itself.
                this.writer = new StreamWriter(stream, new UTF8Encoding(false));
                this.writer.AutoFlush = true;
                this.ReceiveTime = DateTime.Now;
                Thread thread = new Thread(new ParameterizedThreadStart(this.Receive));
                thread.IsBackground = true;
                // Background thread, so it never keeps the process alive on exit.
                thread.Start(new StreamReader(stream, new UTF8Encoding(false)));
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void Receive(object reader)
        {
            try
            {
                string line;
                // ReadLine gives null when the server closes the connection; that, or any error,
                // ends the thread with no event raised.
                while ((line = ((StreamReader)reader).ReadLine()) != null)
                {
                    if (this.OnMsgReceived != null)
                    {
                        // Runs on the receive thread, not the UI thread.
                        this.OnMsgReceived(line);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Before a successful Connect, writer is null; the exception is caught and false is
        /// returned.
        /// </summary>
        public bool Send(string message)
        {
            bool sent;
            try
            {
                // The lock keeps concurrent Sends from interleaving their lines.
                lock (this)
                {
                    // A message containing "\n" reaches the receiver as several lines.
                    this.writer.Write(message + "\n");
                }
                sent = true;
            }
            catch
            {
                sent = false;
            }
            // Raised outside the lock and also for failed sends.
            if (this.OnSended != null)
            {
                this.OnSended(sent);
            }
            return sent;
        }

        public void Disconnect()
        {
            try
            {
                this.client.Close();
            }
            catch
            {
            }
        }
    }
}
