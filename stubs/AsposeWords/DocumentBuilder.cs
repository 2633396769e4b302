// Part of the Aspose.Words stand-in (see Document.cs): reads HTML with HtmlAgilityPack.
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace Aspose.Words
{
    public class DocumentBuilder
    {
        private static readonly string[] Blocks = { "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li", "tr", "br" };

        private readonly Document document;

        private readonly StringBuilder line = new StringBuilder();

        public DocumentBuilder(Document doc)
        {
            document = doc;
        }

        /// <summary>
        /// Adds the text of each block element (p, div, headings, list items, table rows, br) as
        /// a paragraph of its own, in order, with entities decoded and white space folded.
        /// </summary>
        public void InsertHtml(string html)
        {
            var page = new HtmlDocument();
            page.LoadHtml(html);
            Walk(page.DocumentNode);
            EndParagraph();
        }

        private void Walk(HtmlNode node)
        {
            if (node.NodeType == HtmlNodeType.Text)
            {
                line.Append(HtmlEntity.DeEntitize(node.InnerText));
                return;
            }
            if (node.NodeType == HtmlNodeType.Comment || node.Name == "script" || node.Name == "style")
            {
                return;
            }
            bool block = System.Array.IndexOf(Blocks, node.Name) >= 0;
            if (block)
            {
                EndParagraph();
            }
            if (node.Name == "td" || node.Name == "th")
            {
                line.Append(' ');
            }
            foreach (HtmlNode child in node.ChildNodes)
            {
                Walk(child);
            }
            if (block)
            {
                EndParagraph();
            }
        }

        private void EndParagraph()
        {
            string text = Regex.Replace(line.ToString(), @"\s+", " ").Trim();
            if (text.Length > 0)
            {
                document.Paragraphs.Add(text);
            }
            line.Clear();
        }
    }
}
