using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

/// <summary>
/// DebuggerNonUserCode makes the debugger step over these members when Just My Code is on.
/// </summary>
[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
internal sealed class Resources2
{
    /// <summary>
    /// Created on the first GetResourceManager call and reused afterwards.
    /// </summary>
    private static ResourceManager resourceMan;

    /// <summary>
    /// While this is null, ResourceManager uses the thread's CurrentUICulture for every lookup
    /// below.
    /// </summary>
    private static CultureInfo resourceCulture;

    internal Resources2()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        if (Resources2.resourceMan == null)
        {
            // The base name must match the resource embedded in this assembly, or lookups throw
            // MissingManifestResourceException.
            Resources2.resourceMan = new ResourceManager("NetMonitor.Properties.Resources", typeof(Resources2).Assembly);
        }
        return Resources2.resourceMan;
    }

    internal static CultureInfo GetCulture()
    {
        return Resources2.resourceCulture;
    }

    /// <summary>
    /// Affects every getter at once, since they all pass this one static culture.
    /// </summary>
    internal static void SetCulture(CultureInfo value)
    {
        Resources2.resourceCulture = value;
    }

    internal static Bitmap GetBitmap1()
    {
        // GetObject returns null for an unknown name, and the cast passes null through. A resource
        // that is not a Bitmap throws InvalidCastException instead. The same holds for every
        // Bitmap getter in this class.
        return (Bitmap)Resources2.GetResourceManager().GetObject("_06", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap2()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("active", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap3()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("Apply", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap4()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("Broken_Link", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap5()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("BrushSmall", Resources2.resourceCulture);
    }

    internal static string GetString1()
    {
        // GetString returns null when no resource has this name, and throws
        // InvalidOperationException if the resource is not a string.
        return Resources2.GetResourceManager().GetString("cyber", Resources2.resourceCulture);
    }

    internal static string GetString2()
    {
        return Resources2.GetResourceManager().GetString("nobody", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap6()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("AutoFormatExpressions", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap7()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("BindingMode", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap8()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("Bold", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap9()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("brush2", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap10()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("cc", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap11()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("check", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap12()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("connect", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap13()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("deleteall", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap14()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("disconnect", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap15()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("download", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap16()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("download1", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap17()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("edit3", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap18()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("enable", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap19()
    {
        // Names are matched exactly, so "findandreplace-new" and "findandreplace" are separate
        // images.
        return (Bitmap)Resources2.GetResourceManager().GetObject("findandreplace-new", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap20()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("findandreplace", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap21()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("flag", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap22()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("format_add", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap23()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("favorites", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap24()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("favorites2_ok", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap25()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("gear", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap26()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("gear_run1", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap27()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("image_add", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap28()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("image_edit", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap29()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("image_find", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap30()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("images", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap31()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("information", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap32()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("layout_header", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap33()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("layout_header_info", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap34()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("layout_header_warning", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap35()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("Magnify", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap36()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("main", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap37()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("myplugin", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap38()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("myplugin1", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap39()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("new", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap40()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("noexpand", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap41()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("package", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap42()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("package_link1", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap43()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("package_software", Resources2.resourceCulture);
    }

    internal static Bitmap GetBitmap44()
    {
        return (Bitmap)Resources2.GetResourceManager().GetObject("PackageGroup_H2_16x", Resources2.resourceCulture);
    }
}
