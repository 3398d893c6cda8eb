using Briveren.Cab3.Pdi.Models;

namespace Briveren.Cab3.Pdi.Core.Pdi;

public class PacketHelper
{
    /// <summary>
    /// Used to define packet string to human readable packet
    /// </summary>
    /// <param name="cmdList">packet bytes to format</param>
    /// <param name="howMany">maximum number of bytes to show, 0 for all</param>
    /// <returns>hex text of the packet</returns>
    public static string CreatePacketString(PdiBytes cmdList, int howMany = 0)
    {
        // Any exception, including a null cmdList, yields "Error" instead of propagating.
        try
        {
            string commPacket = "";
            int x = 0;
            foreach (byte val in cmdList)
            {
                if (howMany > 0 && x >= howMany)
                {
                    break;
                }
                commPacket += val.ToString("X2") + " ";
                x++;
            }
            // For 10 bytes with howMany 4, the result is "01 02 03 04  [truncated]", with the
            // trailing space doubled.
            if (howMany > 0 && cmdList.Count > howMany)
            {
                commPacket += " [truncated]";
            }
            return commPacket;
        }
        catch
        {
            return "Error";
        }
    }
}
