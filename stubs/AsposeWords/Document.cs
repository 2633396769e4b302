// Stand-in for Aspose.Words, which the package registry here does not serve (it needs a paid
// licence). It holds only what DocumentHelper calls: a document made of plain-text paragraphs,
// filled from HTML by DocumentBuilder.InsertHtml and saved as PDF through PdfSharpCore or as
// .docx through the Open XML SDK. PDF text is set in the font "AR PL SungtiL GB"
// (Debian's fonts-arphic-gbsn00lp), which carries Chinese and Latin letters.
using System.Collections.Generic;
using System.Linq;
using Aspose.Words.Saving;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public class Document
    {
        private const string FontFamily = "AR PL SungtiL GB";

        private const double Margin = 50;

        internal readonly List<string> Paragraphs = new List<string>();

        /// <summary>
        /// Writes the paragraphs to path in the given format, replacing any file already there.
        /// </summary>
        public void Save(string path, SaveFormat format)
        {
            if (format == SaveFormat.Pdf)
            {
                SavePdf(path);
            }
            else
            {
                SaveDocx(path);
            }
        }

        private void SaveDocx(string path)
        {
            using (var package = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
            {
                package.AddMainDocumentPart().Document = new W.Document(new W.Body(
                    Paragraphs.Select(text => new W.Paragraph(new W.Run(new W.Text(text) { Space = SpaceProcessingModeValues.Preserve })))));
            }
        }

        private void SavePdf(string path)
        {
            var pdf = new PdfDocument();
            var font = new XFont(FontFamily, 12, XFontStyle.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
            PdfPage page = pdf.AddPage();
            XGraphics graphics = XGraphics.FromPdfPage(page);
            double width = page.Width.Point - 2 * Margin;
            double lineHeight = font.GetHeight();
            double y = Margin;
            foreach (string line in Paragraphs.SelectMany(text => Wrap(text, graphics, font, width)))
            {
                if (y + lineHeight > page.Height.Point - Margin)
                {
                    graphics.Dispose();
                    page = pdf.AddPage();
                    graphics = XGraphics.FromPdfPage(page);
                    y = Margin;
                }
                graphics.DrawString(line, font, XBrushes.Black, new XRect(Margin, y, width, lineHeight), XStringFormats.TopLeft);
                y += lineHeight;
            }
            graphics.Dispose();
            pdf.Save(path);
        }

        /// <summary>
        /// Splits text into lines no wider than width, after the last space that fits or, where
        /// none does (as in Chinese), after the last character that fits.
        /// </summary>
        private static IEnumerable<string> Wrap(string text, XGraphics graphics, XFont font, double width)
        {
            int start = 0;
            while (start < text.Length)
            {
                int end = start + 1;
                while (end < text.Length && graphics.MeasureString(text.Substring(start, end + 1 - start), font).Width <= width)
                {
                    end++;
                }
                if (end < text.Length)
                {
                    int space = text.LastIndexOf(' ', end - 1, end - start);
                    if (space > start)
                    {
                        end = space + 1;
                    }
                }
                yield return text.Substring(start, end - start).TrimEnd();
                start = end;
            }
        }
    }
}
