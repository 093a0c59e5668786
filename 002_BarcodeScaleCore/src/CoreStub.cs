/*
 * Declares an empty public class in the BarcodeScale.Core namespace; it has no members.
 */
namespace BarcodeScale.Core
{
    public class CoreStub
    {
    }
}
