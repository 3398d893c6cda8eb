/*
 * A byte list that can carry a description and be built from a command byte plus payload, an array
 * or another list, or refilled with one repeated value.
 */
using System.Collections.Generic;

namespace Briveren.Cab3.Pdi.Models
{
    public class PdiBytes : List<byte>
    {
        public string Description { get; set; }
        public PdiBytes() : base() { }
        public PdiBytes(string desc) : base() { Description = desc; }
        public PdiBytes(byte cmd, byte[] data)
        {
            Add(cmd);
            foreach (var b in data)
                Add(b);
        }
        public PdiBytes(byte[] data) : base()
        {
            AddRange(data);
        }
        public PdiBytes(List<byte> data) : base()
        {
            AddRange(data);
        }
        /// <summary>
        /// Clears first, then appends length copies of init; zero or negative length leaves the
        /// list empty.
        /// </summary>
        public void InitWith(byte init, int length)
        {
            Clear();
            for (int i = 0; i < length; i++)
                Add(init);
        }
    }
}
