// Part of the Aspose.Words stand-in (see Document.cs): the two formats DocumentHelper saves in.
namespace Aspose.Words.Saving
{
    public enum SaveFormat
    {
        Pdf,
        Docx
    }
}
