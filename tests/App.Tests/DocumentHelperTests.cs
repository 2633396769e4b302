/*
 * Tests that DocumentHelper.GetPdf and GetDoc turn one HTML page into its block paragraphs and
 * overwrite an existing output file. PDF output is read back with PdfPig and DOCX output with the
 * Open XML SDK.
 */
using System.IO;
using System.Linq;
using Code.Core;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using UglyToad.PdfPig;
using Xunit;

public class DocumentHelperTests
{
    private const string Html = "<html><head><style>p { color: red }</style></head><body><h1>标题 Title</h1>"
        + "<div><p>第一段 &amp; first</p></div><ul><li>项目一</li><li>item two</li></ul></body></html>";

    /// <summary>
    /// The entity arrives decoded and the style contents are dropped, so these four block texts are
    /// all that should appear.
    /// </summary>
    private static readonly string[] Paragraphs = { "标题 Title", "第一段 & first", "项目一", "item two" };

    private static string TempPath(string extension)
    {
        return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
    }

    private static string PdfText(string path)
    {
        using (PdfDocument pdf = PdfDocument.Open(path))
        {
            // Spaces are removed because PDF text extraction does not reliably keep them between
            // words.
            return string.Concat(pdf.GetPages().Select(page => page.Text)).Replace(" ", "");
        }
    }

    private static string[] DocxParagraphs(string path)
    {
        using (WordprocessingDocument docx = WordprocessingDocument.Open(path, false))
        {
            return docx.MainDocumentPart.Document.Body.Elements<Paragraph>().Select(p => p.InnerText).ToArray();
        }
    }

    [Fact]
    public void GetPdfWritesTheParagraphsInOrderAndReplacesTheFile()
    {
        string path = TempPath(".pdf");
        DocumentHelper.GetPdf(Html, path);
        string text = PdfText(path);
        // The expected paragraphs lose their spaces too, so that they match the stripped page
        // text.
        int[] positions = Paragraphs.Select(p => text.IndexOf(p.Replace(" ", ""))).ToArray();
        Assert.DoesNotContain(-1, positions);
        // Ascending positions show the paragraphs kept their HTML order.
        Assert.Equal(positions.OrderBy(p => p), positions);
        Assert.DoesNotContain("color", text);

        DocumentHelper.GetPdf("<p>second</p>", path);
        // Exact equality shows the earlier content is gone rather than kept alongside the new
        // text.
        Assert.Equal("second", PdfText(path));
    }

    [Fact]
    public void GetDocWritesTheParagraphsAndReplacesTheFile()
    {
        string path = TempPath(".docx");
        DocumentHelper.GetDoc(Html, path);
        Assert.Equal(Paragraphs, DocxParagraphs(path));

        DocumentHelper.GetDoc("<p>second</p>", path);
        Assert.Equal(new[] { "second" }, DocxParagraphs(path));
    }
}
