/*
 * Pairs an identifier and road number with raw image bytes and raises no change notifications.
 */
namespace Briveren.Cab3.Core
{
    public class DbView
    {
        public string Identifier { get; set; }
        public string RoadNumber { get; set; }

        public byte [ ] ImageByteArray { get; set; }
    }
}
