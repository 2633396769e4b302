/*
 * Turns an HTML string into a new Aspose.Words document and saves it to the given path. The two
 * methods run the same steps and differ only in the save format, PDF or DOCX.
 */
using Aspose.Words;
using Aspose.Words.Saving;

namespace Code.Core
{
    public class DocumentHelper
    {
        public static void GetPdf(string html, string path)
        {
            Document doc = new Document();
            DocumentBuilder builder = new DocumentBuilder(doc);
            // The builder's cursor starts in the empty document, so the HTML becomes the whole
            // body.
            builder.InsertHtml(html);
            // The format comes from SaveFormat, not from the path's extension.
            doc.Save(path, SaveFormat.Pdf);
        }

        public static void GetDoc(string html, string path)
        {
            Document doc = new Document();
            DocumentBuilder builder = new DocumentBuilder(doc);
            builder.InsertHtml(html);
            doc.Save(path, SaveFormat.Docx);
        }
    }
}
