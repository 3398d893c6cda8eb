using System;
using System.Dynamic;
using System.Net;
using System.Threading.Tasks;

namespace Briveren.Cab3.Wifi
{
    public static class InternetAccess
    {
        /// <summary>
        /// Milliseconds the DNS lookup may take before the connection counts as missing.
        /// </summary>
        private const int WaitForResponse = 500;
        const string urlHost = "www.google.com";
        #region URLPing

        /// <summary>
        /// Connection check with a DNS lookup that must answer within the wait time.
        /// </summary>
        public static async Task<bool> DoIHaveInternetConnectionAsync()
        {
            try
            {
                var cancelTask = Task.Delay(TimeSpan.FromMilliseconds(WaitForResponse));
                var connectTask = PingHostEntry();
                // The outer await yields whichever task finished first, and the inner await then
                // awaits that finished task.
                await await Task.WhenAny(connectTask, cancelTask);
                // In case of the cancel request has won
                if (cancelTask.IsCompleted)
                    return false;

                // Return the result
                return connectTask.Result;
            }
            catch
            {
                // Error, as no internet connection is probable
                return false;
            }
        }

        #endregion

        #region HostPing

        /// <summary>
        /// Any lookup failure yields false instead of throwing.
        /// </summary>
        private static async Task<bool> PingHostEntry()
        {
            try
            {
                // The blocking lookup runs on the thread pool so the delay can race it. It keeps
                // running after losing.
                await Task.Run(() => Dns.GetHostEntry(urlHost));
                return true;
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }

        #endregion

    }
}
