/*
 * Result codes a connection or command attempt can report, including partial success.
 */
namespace Briveren.Cab3.Pdi.Models
{
    public enum PdiConnectionStatus
    {
        NoError,
        CantConnect,
        CommandFailed,
        PartialSuccess,
        None,
        Error
    }

}
