using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Label that paints its text wrapped to its width, with a gap in pixels between the lines.
/// </summary>
public sealed class LineSpacingLabel : Label
{
    private int lineSpacing;

    public LineSpacingLabel(IContainer container)
    {
        container.Add(this);
    }

    /// <summary>
    /// Sets the gap between the lines of the text.
    /// </summary>
    public void SetLineSpacing(int spacing)
    {
        this.lineSpacing = spacing;
        this.Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        float y = 0;
        string line = string.Empty;
        using (Brush brush = new SolidBrush(this.ForeColor))
        {
            // A line ends at a line break or before the character that would pass the width.
            foreach (char c in this.Text + "\n")
            {
                string next = line + c;
                if (c == '\n' || (line.Length > 0 && e.Graphics.MeasureString(next, this.Font).Width > this.ClientSize.Width))
                {
                    e.Graphics.DrawString(line, this.Font, brush, 0, y);
                    y += this.Font.Height + this.lineSpacing;
                    line = c == '\n' ? string.Empty : c.ToString();
                }
                else
                {
                    line = next;
                }
            }
        }
    }
}
