/*
 * A fixed-size, borderless, topmost window with a background image. Its startup check,
 * rounded-path builder and mouse handlers all forward to ScriptRuntime. Each call passes an
 * identifier string and an argument array whose first element is the form itself, followed by any
 * parameters or event sender and arguments. Only the close panel is handled locally, and clicking
 * it closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// Borderless window with a background image and a close area in the top right corner.
/// </summary>
public sealed class BorderlessForm : Form
{
    private Point _dragOrigin;
    private IContainer components;
    private Panel closePanel;

    public BorderlessForm()
    {
        InitializeComponent();
        // The startup call runs only when the form is created in the Normal window state. In any
        // other state the region is cleared instead.
        if (WindowState == FormWindowState.Normal)
        {
            RunStartupCheck();
            return;
        }
        this.Region = null;
    }

    public void RunStartupCheck()
    {
        object[] args = new object[1];
        args[0] = this;
        ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KE9MVJ:W<)", args);
    }

    private GraphicsPath CreateRoundedPath(Rectangle bounds, int radius)
    {
        object[] args = new object[3];
        args[0] = this;
        args[1] = bounds;
        args[2] = radius;
        // The invoked routine's result is cast to GraphicsPath. Anything else that is not null
        // makes this cast throw InvalidCastException.
        return (GraphicsPath)ScriptRuntime.GetInstance().InvokeWithResult(ScriptRuntime.GetModule(), "K]LO9J:W<)", args);
    }

    private void BorderlessForm_MouseDown(object sender, MouseEventArgs e)
    {
        object[] args = new object[3];
        args[0] = this;
        args[1] = sender;
        args[2] = e;
        ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KO*GiJ:W<)", args);
    }

    private void BorderlessForm_MouseMove(object sender, MouseEventArgs e)
    {
        object[] args = new object[3];
        args[0] = this;
        args[1] = sender;
        args[2] = e;
        ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "K^IQMJ:W<)", args);
    }

    private void BorderlessForm_MouseUp(object sender, MouseEventArgs e)
    {
        object[] args = new object[3];
        args[0] = this;
        args[1] = sender;
        args[2] = e;
        ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KWX'cJ:W<)", args);
    }

    private void closePanel_Click(object sender, EventArgs e)
    {
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The close panel starts at x 916 and is 47 wide, so it reaches x 963, just past the 959-pixel
    /// client width. Its y of -3 makes it cover the very top-right corner.
    /// </summary>
    private void InitializeComponent()
    {
        this.closePanel = new Panel();
        this.SuspendLayout();
        // 
        // closePanel
        // 
        this.closePanel.BackColor = Color.Transparent;
        this.closePanel.Location = new Point(916, -3);
        this.closePanel.Name = StringTable.Get(-729715916);
        this.closePanel.Size = new Size(47, 46);
        this.closePanel.TabIndex = 0;
        this.closePanel.Click += new EventHandler(this.closePanel_Click);
        // 
        // BorderlessForm
        // 
        this.AutoScaleDimensions = new SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.BackgroundImage = Resources.GetBold();
        this.BackgroundImageLayout = ImageLayout.None;
        this.ClientSize = new Size(959, 482);
        this.ControlBox = false;
        this.Controls.Add(this.closePanel);
        this.DoubleBuffered = true;
        this.FormBorderStyle = FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.Get(-729715967);
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.TopMost = true;
        this.MouseDown += new MouseEventHandler(this.BorderlessForm_MouseDown);
        this.MouseMove += new MouseEventHandler(this.BorderlessForm_MouseMove);
        this.MouseUp += new MouseEventHandler(this.BorderlessForm_MouseUp);
        this.ResumeLayout(false);
    }
}
