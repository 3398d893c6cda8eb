/*
 * Byte-sized receive states; RXSTATE_IDLE is zero and the rest count up in order.
 */
namespace Briveren.Cab3.Pdi.Models
{
    public enum RxStates : byte
    {
        RXSTATE_IDLE,
        RXSTATE_DST,
        RXSTATE_SEQ,
        RXSTATE_FLG,
        RXSTATE_CMD,
        RXSTATE_STF,
        RXSTATE_DATA
    }

}
