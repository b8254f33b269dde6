/*
 * Two fixed template lines that frmLabel.LoadTest uses for a test label.
 */
namespace IxsaTix
{
    public class TEST
    {
        public const string T1 = "123456";
        public static string T2 = fqYaK5f5WkAJcPs83g.RuntimeGuard.YfeSqhbVc2(34);
    }
}
