/*
 * Encodes the text with the system default encoding and sends it as one UDP datagram to port 1814
 * on the local machine. A char 0 is appended, but the send length stops one byte short, leaving
 * that final byte out. Any send error is swallowed.
 */
using System;
using System.Data;
using System.Web;
using System.Net.Sockets;

namespace websock.sock
{
    public class MySocket
    {
        public MySocket() { }
       
        public void Socksendudp(string tempstr)
        {
            UdpClient uAudp = new UdpClient();
            Byte[] sendMesg1 = System.Text.Encoding.Default.GetBytes(tempstr + (char)0);

            try
            {
                uAudp.Send(sendMesg1, sendMesg1.Length - 1, "127.0.0.1", 1814);
            }
            catch
            {
            }
            finally
            {
                uAudp.Close();
            }
        }
    }
}
