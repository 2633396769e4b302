/*
 * Gives typed access to the images and strings embedded in the assembly's resources. One lazily
 * created ResourceManager is shared by every getter. Each getter looks up its own fixed resource
 * name with the culture held in resourceCulture, so setting the culture first changes what later
 * lookups return. Images come back cast to Bitmap, and the two strings come back as stored.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

/// <summary>
/// DebuggerNonUserCode lets the debugger step over these accessors, and GeneratedCode tells
/// analyzers and code metrics to treat the class as generated.
/// </summary>
[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
internal sealed class Resources
{
    /// <summary>
    /// Created on the first GetResourceManager call and reused by every getter afterwards.
    /// </summary>
    private static ResourceManager resourceMan;

    /// <summary>
    /// Null until SetCulture is called; with a null culture, ResourceManager uses the current
    /// thread's UI culture for each lookup.
    /// </summary>
    private static CultureInfo resourceCulture;

    /// <summary>
    /// Every member is static, so an instance gives access to nothing.
    /// </summary>
    internal Resources()
    {
    }

    /// <summary>
    /// Every getter below goes through here, so callers need no setup call before the first lookup.
    /// </summary>
    internal static ResourceManager GetResourceManager()
    {
        if (Resources.resourceMan == null)
        {
            // The base name has to match the name of the embedded .resources data in this
            // assembly; a mismatch does not fail here but makes the first lookup throw
            // MissingManifestResourceException.
            Resources.resourceMan = new ResourceManager("NetMonitor.Properties.Resources", typeof(Resources).Assembly);
        }
        return Resources.resourceMan;
    }

    /// <summary>
    /// Returns the culture override, which is null when none has been set.
    /// </summary>
    internal static CultureInfo GetCulture()
    {
        return Resources.resourceCulture;
    }

    /// <summary>
    /// Only lookups made after this call use the new culture; images or strings already returned
    /// are not read again.
    /// </summary>
    internal static void SetCulture(CultureInfo value)
    {
        Resources.resourceCulture = value;
    }

    /// <summary>
    /// GetObject gives null for a name absent from the resource set, and the cast passes that null
    /// through. An entry of another type makes the cast throw InvalidCastException. The same holds
    /// for every Bitmap getter below.
    /// </summary>
    internal static Bitmap Get06()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("_06", Resources.resourceCulture);
    }

    internal static Bitmap GetActive()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("active", Resources.resourceCulture);
    }

    internal static Bitmap GetApply()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("Apply", Resources.resourceCulture);
    }

    internal static Bitmap GetBrokenLink()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("Broken_Link", Resources.resourceCulture);
    }

    internal static Bitmap GetBrushSmall()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("BrushSmall", Resources.resourceCulture);
    }

    /// <summary>
    /// Strings need no cast; a missing name gives null rather than an empty string.
    /// </summary>
    internal static string GetCyber()
    {
        return Resources.GetResourceManager().GetString("cyber", Resources.resourceCulture);
    }

    internal static string GetNobody()
    {
        return Resources.GetResourceManager().GetString("nobody", Resources.resourceCulture);
    }

    internal static Bitmap GetAutoFormatExpressions()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("AutoFormatExpressions", Resources.resourceCulture);
    }

    internal static Bitmap GetBindingMode()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("BindingMode", Resources.resourceCulture);
    }

    internal static Bitmap GetBold()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("Bold", Resources.resourceCulture);
    }

    internal static Bitmap GetBrush2()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("brush2", Resources.resourceCulture);
    }

    internal static Bitmap GetCc()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("cc", Resources.resourceCulture);
    }

    internal static Bitmap GetCheck()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("check", Resources.resourceCulture);
    }

    internal static Bitmap GetConnect()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("connect", Resources.resourceCulture);
    }

    internal static Bitmap GetDeleteAll()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("deleteall", Resources.resourceCulture);
    }

    internal static Bitmap GetDisconnect()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("disconnect", Resources.resourceCulture);
    }

    internal static Bitmap GetDownload()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("download", Resources.resourceCulture);
    }

    /// <summary>
    /// This is a separate entry from GetDownload. Resource names are matched exactly, and
    /// case-sensitively by default, so the trailing digit selects a different image.
    /// </summary>
    internal static Bitmap GetDownload1()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("download1", Resources.resourceCulture);
    }

    internal static Bitmap GetEdit3()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("edit3", Resources.resourceCulture);
    }

    internal static Bitmap GetEnable()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("enable", Resources.resourceCulture);
    }

    internal static Bitmap GetFindAndReplaceNew()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("findandreplace-new", Resources.resourceCulture);
    }

    /// <summary>
    /// findandreplace and findandreplace-new are two distinct entries; the hyphen is part of the
    /// stored name.
    /// </summary>
    internal static Bitmap GetFindAndReplace()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("findandreplace", Resources.resourceCulture);
    }

    internal static Bitmap GetFlag()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("flag", Resources.resourceCulture);
    }

    internal static Bitmap GetFormatAdd()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("format_add", Resources.resourceCulture);
    }

    internal static Bitmap GetFavorites()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("favorites", Resources.resourceCulture);
    }

    internal static Bitmap GetFavorites2Ok()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("favorites2_ok", Resources.resourceCulture);
    }

    internal static Bitmap GetGear()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("gear", Resources.resourceCulture);
    }

    internal static Bitmap GetGearRun1()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("gear_run1", Resources.resourceCulture);
    }

    internal static Bitmap GetImageAdd()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("image_add", Resources.resourceCulture);
    }

    internal static Bitmap GetImageEdit()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("image_edit", Resources.resourceCulture);
    }

    internal static Bitmap GetImageFind()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("image_find", Resources.resourceCulture);
    }

    internal static Bitmap GetImages()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("images", Resources.resourceCulture);
    }

    internal static Bitmap GetInformation()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("information", Resources.resourceCulture);
    }

    internal static Bitmap GetLayoutHeader()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("layout_header", Resources.resourceCulture);
    }

    internal static Bitmap GetLayoutHeaderInfo()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("layout_header_info", Resources.resourceCulture);
    }

    internal static Bitmap GetLayoutHeaderWarning()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("layout_header_warning", Resources.resourceCulture);
    }

    internal static Bitmap GetMagnify()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("Magnify", Resources.resourceCulture);
    }

    internal static Bitmap GetMain()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("main", Resources.resourceCulture);
    }

    internal static Bitmap GetMyPlugin()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("myplugin", Resources.resourceCulture);
    }

    internal static Bitmap GetMyPlugin1()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("myplugin1", Resources.resourceCulture);
    }

    internal static Bitmap GetNew()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("new", Resources.resourceCulture);
    }

    internal static Bitmap GetNoExpand()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("noexpand", Resources.resourceCulture);
    }

    internal static Bitmap GetPackage()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("package", Resources.resourceCulture);
    }

    internal static Bitmap GetPackageLink1()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("package_link1", Resources.resourceCulture);
    }

    internal static Bitmap GetPackageSoftware()
    {
        return (Bitmap)Resources.GetResourceManager().GetObject("package_software", Resources.resourceCulture);
    }

    internal static Bitmap GetPackageGroupH216x()
    {
        // The name keeps its stored mixed case and underscores; any change to the spelling makes
        // this lookup return null.
        return (Bitmap)Resources.GetResourceManager().GetObject("PackageGroup_H2_16x", Resources.resourceCulture);
    }
}
