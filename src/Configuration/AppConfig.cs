/*
 * Process-wide settings held in static auto-properties with no defaults or checks, so each reads
 * null until set. The launcher sets LabelBaseFolder before the main form runs, and the service's
 * Start sets BaseURL.
 */
using System.Runtime.CompilerServices;

namespace Configuration
{
    internal class AppConfig
    {
        public static string LabelBaseFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public static string LicenseKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public static string BaseURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
