/*
 * A base for TCP peers that exchange text over a NetworkStream using a length-prefixed handshake.
 * SendRequest and RecvRequest mirror each other. The sender writes the payload's UTF-8 byte count
 * as decimal text, waits for "OK", writes the payload and waits for another "OK". The receiver
 * checks the count, answers "OK" or "ER", reads exactly that many bytes and answers again. Both
 * rest on SendMessage, which retries writes, and on ReceiveBytes, which drains whatever data is
 * available up to a byte limit. Other helpers pick a local IPv4 address and scan for a port with
 * no active TCP listener.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.IO;
using System.Text;
using System.Net.Sockets;
using System.Threading;

///////////////////////////////////////////////////////////////////////////////
//---------[ this file is for WELREVEL & photometer controler library ]--------//
/////////////////////////////////////////////////////////////////////////////// 


namespace DradeVio.Welrevel.Libs.Infrastructure.SqliteServer
{
    public class Node :IDisposable
    {
        protected const int CMDVERSION = 1;
        /// <summary>
        /// The chunk size of each Read in ReceiveBytes.
        /// </summary>
        protected const int RECVBUFFSIZE = 256;

        /// <summary>
        /// Each status reply is two ASCII characters, which is why SendRequest reads exactly
        /// SUCCESSCODE.Length bytes for the final reply.
        /// </summary>
        public const string SUCCESSCODE = "OK";
        public const string FAILURECODE = "NG";
        public const string ERRORCODE = "ER";

        protected NodeCommand Command { get; private set; }
        protected HtSqliteMisc Misc { get; private set; }
        public Node()
        {
            Command = new NodeCommand();
            Misc = new HtSqliteMisc();
        }


        /// <summary>
        /// Virtual and empty so that derived types can release their own resources.
        /// </summary>
        public virtual void Dispose()
        {
        }

        #region core methods


        /// <summary>
        /// get current ip address : get localhost ip address
        /// </summary>
        public string GetLocalIPAddress()
        {
            string IP4Address = string.Empty;
            try
            {
                // Takes the first address whose text contains a dot after its first character,
                // which rules out IPv6 text, and which does not begin with "192.168.". An empty
                // string means nothing matched or the lookup failed.
                foreach (IPAddress IPA in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    string ipaddress = IPA.ToString();
                    if (ipaddress.IndexOf(".") > 0 && ipaddress.StartsWith("192.168.") == false)
                    {
                        IP4Address = ipaddress;
                        break;
                    }
                }
                return IP4Address;
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// check port
        /// </summary>
        /// <returns>
        /// true: available
        /// false : unavailable
        /// </returns>
        public bool IsAvailablePort(int port)
        {
            try
            {
                // Only ports with a TCP socket listening right now count as taken; outgoing
                // connections and UDP are not checked.
                IPEndPoint[] ipEndPoints = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();

                foreach (var endPoint in ipEndPoints)
                {
                    if (endPoint.Port == port)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                TheLogger.Error(e.Message);
                // A failed query reports the port as unavailable, so GetLocalFreePort skips it.
                return false;
            }
        }
        public int GetLocalFreePort()
        {
            // Scans upward from 26382 through 65534 and returns the first free port; for example,
            // it returns 26383 when only 26382 has a listener. It returns -1 if every port is
            // taken.
            for (int port = 26382; port<65535; port++)
            {
                if (IsAvailablePort(port) == true)
                {
                    return port;
                }
            }
        return -1;
        }
        #endregion core methods


        #region core communication methods
        // send message
        protected bool SendMessage(NetworkStream stream, string sendmsg)
        {
            // Tries the write up to three times, 300 ms apart. The pause also follows the last
            // failure, so a complete failure takes about 0.9 s plus write time. No delimiter is
            // added, so the peer must tell where each message ends from the size handshake.
            int trials = 3;
            while (trials > 0)
            {
                try
                {
                    byte[] sendbytes = Encoding.UTF8.GetBytes(sendmsg);
                    stream.Write(sendbytes, 0, sendbytes.Length);
                    return true;
                }
                catch (Exception e)
                {
                    TheLogger.Error(e.Message);
                }
                trials--;
                Thread.Sleep(300);
            }
            TheLogger.Error("socket comm. send: " + sendmsg);
            return false;
        }

        // recv message
        protected string ReceiveMessage(NetworkStream stream)
        {
            // Trailing NUL characters are trimmed off.
            return Encoding.UTF8.GetString(ReceiveBytes(stream)).TrimEnd('\0');
        }

        // recv raw bytes currently available, at most maxbytes
        private byte[] ReceiveBytes(NetworkStream stream, int maxbytes = int.MaxValue)
        {
            try
            {
                // The first Read blocks until at least one byte arrives or the peer closes. After
                // that, the loop reads only while DataAvailable reports buffered data. So a
                // message still in transit may be split across calls, and two back-to-back
                // messages may be merged into one.
                using (MemoryStream ms_recv = new MemoryStream())
                {
                    byte[] recdata = new byte[RECVBUFFSIZE];
                    int readbytes = 0;

                    do
                    {
                        // Each read asks for no more than the bytes still allowed. For example,
                        // with maxbytes 2 and nothing stored yet it asks for 2, not the full
                        // 256-byte buffer.
                        readbytes = stream.Read(recdata, 0, (int)Math.Min(RECVBUFFSIZE, maxbytes - ms_recv.Length));

                        // A read of zero bytes means the peer closed the connection.
                        if (readbytes == 0)
                        {
                            break;
                        }
                        ms_recv.Write(recdata, 0, readbytes);
                        ms_recv.Flush();
                    } while (stream.DataAvailable && ms_recv.Length < maxbytes);

                    return ms_recv.ToArray();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                TheLogger.Error(e.Message);
                // An error returns an empty array, which callers treat the same as a closed
                // connection.
                return new byte[0];
            }
        }

        // recv message until reaches the size (byte)
        protected string ReceiveMessageUntilDatasize(NetworkStream stream, int datasize)
        {
            string recvmsg = string.Empty;
            MemoryStream ms_all = new MemoryStream();
            // Keeps reading until the accumulated UTF-8 byte count equals datasize, making at most
            // 10 reads 100 ms apart. No read goes past the size, so what the peer sends next stays
            // in the stream.
            int trialCnt = 10;
            while (trialCnt > 0)
            {
                // The limit shrinks by what has already arrived: with datasize 600, after 256
                // bytes at most 344 more are read.
                byte[] temp = ReceiveBytes(stream, datasize - (int)ms_all.Length);
                // An empty read aborts at once. This means a datasize of 0 can never succeed,
                // because ReceiveBytes blocks or returns empty.
                if (temp.Length == 0)
                {
                    TheLogger.Error("recv: null");
                    return string.Empty;
                }
                ms_all.Write(temp, 0, temp.Length);
                int oursSize = (int)ms_all.Length;
                if (oursSize < 0)
                {
                    TheLogger.Error("data size: ours: -1");
                    return string.Empty;
                }

                if (oursSize == datasize)
                {
                    // Decoding waits until the full count has arrived, so a multibyte character
                    // split across two reads is not broken.
                    recvmsg = Encoding.UTF8.GetString(ms_all.ToArray()).TrimEnd('\0');
                    break;
                }
                trialCnt--;
                if (trialCnt <= 0)
                {
                    TheLogger.Error("data size: " + datasize.ToString());
                    return string.Empty;
                }
                Thread.Sleep(100);
            }

            return recvmsg;
        }

        // send data - send size and data 
        protected bool SendRequest(NetworkStream stream, string senddata)
        {
            // The size is counted in UTF-8 bytes, matching how SendMessage encodes the payload;
            // for example, "héllo" sends "6".
            int dataSize = Misc.GetStringSizeUTF8(senddata);
            if (dataSize < 0)
            {
                TheLogger.Error("-SendRequest", "failed to check size ");
                return false;
            }
            // send request data size
            if (SendMessage(stream, dataSize.ToString()) == false)
            {
                TheLogger.Error("-SendRequest", "request data size: " + dataSize.ToString());
                return false;
            }
            // check response data size
            if (ReceiveMessage(stream) != SUCCESSCODE)
            {
                // A receiver that rejects the size answers "ER", which also ends up here.
                TheLogger.Error("-SendRequest", "do not received : 111");
                return false;
            }
            // send request data
            if (SendMessage(stream, senddata) == false)
            {
                TheLogger.Error("-SendRequest", "send data");
                return false;
            }

            // check result: the peer may send its own request size right after the code
            if (ReceiveMessageUntilDatasize(stream, SUCCESSCODE.Length) != SUCCESSCODE)
            {
                TheLogger.Error("-SendRequest", "send data: no responce : OK");
                return false;
            }
            return true;
        }

        // recv data - recv size and data 
        protected string RecvRequest(NetworkStream stream)
        {
            // read data length
            int dataSize = CheckRequestedDataSize(ReceiveMessage(stream));
            // Any negative code from CheckRequestedDataSize is reported to the sender as
            // ERRORCODE.
            if (dataSize < 0)
            {
                TheLogger.Error("-RecvRequest", "failed to get request data size: ");
                SendMessage(stream, ERRORCODE);
                return string.Empty;
            }
            // The sender sends its payload only after this OK, so the size text arrives on its own
            // and the ReceiveMessage above does not mix it with payload bytes.
            SendMessage(stream, SUCCESSCODE);

            // read data
            string recvdata = ReceiveMessageUntilDatasize(stream, dataSize);
            // An empty result covers both a failed read and a read that was still short after ten
            // tries.
            if (string.IsNullOrEmpty(recvdata))
            {
                TheLogger.Error("-RecvRequest", "failed to recv data by size: ");
                SendMessage(stream, ERRORCODE);
                return string.Empty;
            }
            SendMessage(stream, SUCCESSCODE);
            return recvdata;
        }

        // read string data for data size
        private int CheckRequestedDataSize(string recvsize)
        {
            //recv data size
            if (string.IsNullOrEmpty(recvsize))
            {
                // Returns -1 for no text, -2 for text that is not an integer and -3 for a value
                // outside 0 to 10240000. For example, "abc" gives -2 and "10240001" gives -3.
                TheLogger.Error("-CheckRequestedDataSize", "recv data: null");
                return -1;
            }

            // parsing size
            int recvDataSize = 0;
            if (Int32.TryParse(recvsize, out recvDataSize) == false)
            {
                TheLogger.Error("-CheckRequestedDataSize", "failed to parse int: ");
                return -2;
            }
            if (recvDataSize < 0 || recvDataSize > 10240000)
            {
                TheLogger.Error("-CheckRequestedDataSize", "failed to parse int: ");
                return -3;
            }
            return recvDataSize;
        }
        #endregion core communication methods

    } // end of Node

}
