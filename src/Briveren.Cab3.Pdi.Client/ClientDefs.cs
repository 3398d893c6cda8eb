/*
 * Declares an empty public class with no members or behavior.
 */
namespace Briveren.Cab3.Pdi.Client
{
    public class ClientDefs
    {

    }

}
