/*
 * Sends and receives framed messages over a TCP connection. Connect opens the socket and starts a
 * background reader thread that calls onMessage for each incoming frame. Send writes frames on the
 * caller's thread. Each frame is a 4-byte length that counts the 2-byte id plus the body, followed
 * by the id and then the body, all in the machine's byte order.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace LNNet
{
    public class LNSocket
    {
        public delegate void OnMessage(ushort id, byte[] body);

        private TcpClient mClient;
        private NetworkStream mStream;

        public bool Connected
        {
            get { return mClient != null && mClient.Connected; }
        }

        public void Connect(string ip, int port, OnMessage onMessage)
        {
            mClient = new TcpClient();
            mClient.Connect(ip, port);
            mStream = mClient.GetStream();
            // The stream is captured in a local, so the reader thread keeps using this
            // connection's stream even if Connect runs again.
            NetworkStream stream = mStream;
            new Thread(() => Receive(stream, onMessage)) { IsBackground = true }.Start();
        }

        public void Send(ushort id, byte[] body)
        {
            byte[] frame = new byte[6 + body.Length];
            // The length covers the id and the body: a 10-byte body writes 12, in a 16-byte frame.
            BitConverter.GetBytes(body.Length + 2).CopyTo(frame, 0);
            BitConverter.GetBytes(id).CopyTo(frame, 4);
            body.CopyTo(frame, 6);
            mStream.Write(frame, 0, frame.Length);
        }

        public void Close()
        {
            if (mClient != null)
            {
                mClient.Close();
                mClient = null;
            }
        }

        private static void Receive(NetworkStream stream, OnMessage onMessage)
        {
            try
            {
                while (true)
                {
                    byte[] length = new byte[4];
                    // ReadExactly throws when the peer closes mid-read, and the catch then ends
                    // the loop and the thread.
                    stream.ReadExactly(length);
                    // The length excludes its own 4 bytes. A value below 2 makes the body size
                    // negative, which throws and stops reading.
                    byte[] frame = new byte[BitConverter.ToInt32(length, 0)];
                    stream.ReadExactly(frame);
                    byte[] body = new byte[frame.Length - 2];
                    Array.Copy(frame, 2, body, 0, body.Length);
                    // onMessage runs on this reader thread, not on the thread that called Connect.
                    onMessage(BitConverter.ToUInt16(frame, 0), body);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
