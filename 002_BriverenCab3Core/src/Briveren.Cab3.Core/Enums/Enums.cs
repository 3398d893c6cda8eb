namespace Briveren.Cab3.Core
{
    public class Enums
    {

    }
}
