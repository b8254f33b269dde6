// Stand-in for the program's hidden-string table, which this repository does not hold.
// It decodes nothing: each string is a placeholder made from its number alone.
namespace fqYaK5f5WkAJcPs83g
{
    internal static class RuntimeGuard
    {
        public static string YfeSqhbVc2(int id)
        {
            return "[" + id + "]";
        }
    }
}
