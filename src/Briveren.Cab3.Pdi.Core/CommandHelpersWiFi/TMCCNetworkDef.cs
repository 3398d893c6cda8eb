/*
 * Holds fixed settings for the PDI network link: the host and port to reach, the connect, write
 * and receive timeouts, and the ping interval. Every member is a static getter that returns a
 * literal, so callers need no instance and any change means rebuilding.
 */
using System;

namespace Briveren.Cab3.Pdi.Core.CommandHelpersWiFi
{
    public class TMCCNetworkDef
    {
        public static string IpAddress
        {
            get
            {
                return "192.168.111.1"; // Normal IP
            }
        }

        public static int IpPort
        {
            get
            {
                return 50001; // Normal Port
            }
        }

        public static Int32 PdiConnectTimeout
        {
            get
            {
                return 3;
            }
        }

        public static Int32 ApiConnectTimeout
        {
            get
            {
                return 500;
            }
        }

        /// <summary>
        /// Returns the same value as PdiConnectTimeout.
        /// </summary>
        public static Int32 PdiConnectTimeoutTest
        {
            get
            {
                return 3;
            }
        }

        public static int PdiSendPingFrequency
        {
            get
            {
                return 1000; // How often to send PDI Ping
            }
        }

        public static Int32 PdiWaitToWriteTimeout
        {
            get
            {
                return 3000;
            }
        }


        public static Int32 PdiReceiveDataTimeout
        {
            get
            {
                return 5000;
            }
        }
    }
}
