namespace IxsaTix.Properties;

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
internal class Resources
{
    private static System.Resources.ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal Resources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static System.Resources.ResourceManager ResourceManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (resourceMan == null)
            {
                resourceMan = new System.Resources.ResourceManager("IxsaTix.Properties.Resources", typeof(Resources).Assembly);
            }
            return resourceMan;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return resourceCulture;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            resourceCulture = value;
        }
    }

    internal static Bitmap web_print
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return (Bitmap)ResourceManager.GetObject("web_print", resourceCulture);
        }
    }
}
