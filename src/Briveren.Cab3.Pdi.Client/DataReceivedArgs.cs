/*
 * Event arguments that carry one received string, which can also be replaced after construction.
 */
using System;

namespace Briveren.Cab3.Pdi.Client
{
    public class DataReceivedArgs : EventArgs
    {
        public DataReceivedArgs(string data)
        {
            Data = data;
        }
        public string Data { get; set; }
    }
}
