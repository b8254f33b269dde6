/*
 * Product name used for window title, tray text and autostart registry value.
 */
namespace Runtime;


class AppInfo
{
    public static string ProductName = fqYaK5f5WkAJcPs83g.RuntimeGuard.YfeSqhbVc2(0);
}
