// Stand-in for the DotNetBar control suite (DevComponents): the AdvTree namespace, imported by
// the program but none of its types used.
namespace DevComponents.AdvTree
{
    public static class AdvTreeSettings
    {
    }
}
