/*
 * Checks whether a host accepts a TCP connection on a port within PdiConnectTimeoutTest seconds.
 * It returns true when the connect finishes first and false on a timeout or SocketException, while
 * other exceptions propagate. The client is closed in every case.
 */
using Briveren.Cab3.Pdi.Core.CommandHelpersWiFi;
using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Briveren.Cab3.Pdi.Client
{
    public class Ping
    {
        public static async Task<bool> PingHost(string hostUri, int portNumber)
        {
            var tcpClient = new TcpClient();
            try
            {
                var cancelTask = Task.Delay(TimeSpan.FromSeconds(TMCCNetworkDef.PdiConnectTimeoutTest));
                var connectTask = tcpClient.ConnectAsync(hostUri, portNumber);
                await await Task.WhenAny(connectTask, cancelTask);
                if (cancelTask.IsCompleted)
                {
                    return false;
                }
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
            finally
            {
                tcpClient.Close();
                tcpClient.Dispose();
            }
        }
    }
}
