// Stand-in for the Unity engine: UnityEngine.Ping. It really pings, in the background, but only a loopback address;
// any other address is done at once with time -1.
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class Ping
    {
        private const int TimeoutMilliseconds = 2000;

        private volatile bool m_Done;
        private int m_Time = -1;

        public Ping(string address)
        {
            ip = address;
            if (!IPAddress.TryParse(address, out IPAddress target) || !IPAddress.IsLoopback(target))
            {
                m_Done = true;
                return;
            }
            Task.Run(() => Send(target));
        }

        public string ip { get; }
        public bool isDone => m_Done;

        /// <summary>The round trip in milliseconds; -1 until done, or when there was no answer.</summary>
        public int time => m_Done ? m_Time : -1;

        private void Send(IPAddress target)
        {
            try
            {
                using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping())
                {
                    PingReply reply = ping.Send(target, TimeoutMilliseconds);
                    m_Time = reply.Status == IPStatus.Success ? (int)reply.RoundtripTime : -1;
                }
            }
            catch (System.Exception)
            {
                m_Time = -1;
            }
            m_Done = true;
        }
    }
}
