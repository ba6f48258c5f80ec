/*
 * Probes whether anything accepts a TCP connection at ip:port. The connect attempt is waited on
 * for at most one second, and a timeout, a refusal or any exception all give false.
 */
using System.Net.Sockets;

namespace i_Designer.ViewModels.SearchDevice
{
    /// <summary>
    /// 網路裝置偵測
    /// </summary>
    public static class IdentifyNetworkDevice
    {
        /// <summary>
        /// 在 1 秒內能否與 ip:port 建立 TCP 連線
        /// </summary>
        public static bool isLive(string ip, int port)
        {
            try
            {
                using (var client = new TcpClient())
                    return client.ConnectAsync(ip, port).Wait(1000) && client.Connected;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
