using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 右下角弹出消息框类
/// </summary>
public sealed class NotificationPopup : Form
{

    public int displayInterval = 2000;

    private int heightRequired;

    private int widthRequired;

    private IContainer components;

    private Timer dockingTimer;

    private Timer waitPopTimer;

    private Timer hideTimer;

    private Panel panel2;

    private Label label3;

    private LineSpacingLabel label1;

    private Label label_identify;

    /// <summary>
    /// One popup per id. Entries leave this map only when the popup is clicked; one that hid itself
    /// on the timer stays registered.
    /// </summary>
    private static Dictionary<int, NotificationPopup> container = new Dictionary<int, NotificationPopup>();

    public string GetMessageText()
    {
        return this.label1.Text;
    }

    public void SetMessageText(string text)
    {
        this.label1.Text = text;
    }

    public Color GetMessageColor()
    {
        return this.label1.ForeColor;
    }

    public void SetMessageColor(Color color)
    {
        this.label1.ForeColor = color;
    }

    /// <summary>
    /// Returns the new popup, or null when the id already has one. That popup is brought forward
    /// and, unless it is sliding away, its slide-up timer restarts.
    /// </summary>
    public static NotificationPopup GetOrCreate(int labelidentify)
    {
        if (NotificationPopup.container.ContainsKey(labelidentify))
        {
            NotificationPopup.container[labelidentify].Activate();
            if (!NotificationPopup.container[labelidentify].hideTimer.Enabled)
            {
                NotificationPopup.container[labelidentify].dockingTimer.Enabled = true;
            }
            return null;
        }
        NotificationPopup.container.Add(labelidentify, new NotificationPopup(labelidentify));
        return NotificationPopup.container[labelidentify];
    }

    private void dockingTimer_Tick(object sender, EventArgs e)
    {
        this.dockingTimer_Show();
    }

    private void waitPopTimer_Tick(object sender, EventArgs e)
    {
        this.waitPopTimer.Enabled = false;
        this.hideTimer.Enabled = true;
    }
    //hide
    private void hideTimer_Tick(object sender, EventArgs e)
    {
        this.dockingTimer_Hide();
    }
    private void NotificationPopup_Click(object sender, EventArgs e)
    {
        this.waitPopTimer.Enabled = false;
        this.hideTimer.Enabled = true;
        // The id is read back from label_identify, where the constructor stored it as text.
        NotificationPopup.container.Remove(int.Parse(this.label_identify.Text));
    }
    private void label1_Click(object sender, EventArgs e)
    {
    }
    private void NotificationPopup_Load(object sender, EventArgs e)
    {
        Screen primaryScreen = Screen.PrimaryScreen;
        // X keeps the popup 20 px from the working area's right side, e.g. 1920 − 256 − 20 = 1644.
        // The bottom edge sits 40 px above the working area's bottom and stays there, because each
        // growth step moves the form up by the same 6 px.
        base.Location = new Point(primaryScreen.WorkingArea.Width - this.widthRequired - 20, primaryScreen.WorkingArea.Height - 40);
        // Load fires during the constructor's first Show, so changing displayInterval after
        // GetOrCreate returns does not alter this wait.
        this.waitPopTimer.Interval = this.displayInterval;
    }

    // Mono adds WS_EX_DLGMODALFRAME (0x1) when ShowIcon is false, and its frame wraps a 2 px height.
    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            createParams.ExStyle &= ~0x1;
            return createParams;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.dockingTimer = new Timer(this.components);
        this.waitPopTimer = new Timer(this.components);
        this.hideTimer = new Timer(this.components);
        this.panel2 = new Panel();
        this.label1 = new LineSpacingLabel(this.components);
        this.label3 = new Label();
        this.label_identify = new Label();
        this.panel2.SuspendLayout();
        base.SuspendLayout();
        this.dockingTimer.Interval = 10;
        this.dockingTimer.Tick += new EventHandler(this.dockingTimer_Tick);
        this.waitPopTimer.Interval = 10;
        this.waitPopTimer.Tick += new EventHandler(this.waitPopTimer_Tick);
        this.hideTimer.Interval = 10;
        this.hideTimer.Tick += new EventHandler(this.hideTimer_Tick);
        this.panel2.Controls.Add(this.label1);
        this.panel2.Controls.Add(this.label3);
        this.panel2.Location = new Point(8, 26);
        this.panel2.Name = "panel2";
        this.panel2.Size = new Size(240, 112);
        this.panel2.TabIndex = 1;
        this.panel2.Click += new EventHandler(this.NotificationPopup_Click);
        this.label1.Font = new Font("微软雅黑", 9f, FontStyle.Underline, GraphicsUnit.Point, 134);
        this.label1.ForeColor = Color.Green;
        this.label1.SetLineSpacing(5);
        this.label1.Location = new Point(15, 11);
        this.label1.MaximumSize = new Size(208, 76);
        this.label1.Name = "label1";
        this.label1.Size = new Size(207, 18);
        this.label1.TabIndex = 0;
        this.label1.Text = "下载完成!";
        this.label1.Click += new EventHandler(this.label1_Click);
        this.label3.AutoSize = true;
        this.label3.Location = new Point(127, 92);
        this.label3.Name = "label3";
        this.label3.Size = new Size(107, 12);
        this.label3.TabIndex = 1;
        this.label3.Text = "通知消息由微豆卫士提供";
        this.label_identify.AutoSize = true;
        this.label_identify.Location = new Point(228, 8);
        this.label_identify.Name = "label_identify";
        this.label_identify.Size = new Size(11, 12);
        this.label_identify.TabIndex = 3;
        this.label_identify.Text = "0";
        base.AutoScaleDimensions = new SizeF(6f, 12f);
        base.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Window;
        base.ClientSize = new Size(256, 146);
        base.Controls.Add(this.label_identify);
        base.Controls.Add(this.panel2);
        base.FormBorderStyle = FormBorderStyle.None;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "Messager";
        this.Opacity = 0.9;
        base.ShowIcon = false;
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.Manual;
        this.Text = "Messager";
        this.TopMost = true;
        base.Load += new EventHandler(this.NotificationPopup_Load);
        base.Click += new EventHandler(this.NotificationPopup_Click);
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        base.ResumeLayout(false);
        base.PerformLayout();
    }


    private NotificationPopup(int labelidentify)
    {
        this.InitializeComponent();
        // Width and height must be set before ShowPopup, which sizes the form from them and
        // triggers Load.
        this.SetTargetHeight(140);
        this.SetPopupWidth(256);
        this.label3.Text = DateTime.Now.ToLocalTime().ToString();
        this.label_identify.Text = labelidentify.ToString();
        this.ShowPopup();
    }

    public void SetPopupWidth(int Width)
    {
        this.widthRequired = Width;
    }

    public int GetPopupWidth()
    {
        return this.widthRequired;
    }

    public void SetTargetHeight(int Height)
    {
        this.heightRequired = Height;
    }

    public int GetTargetHeight()
    {
        return this.heightRequired;
    }

    public void ShowPopup()
    {
        base.Width = this.widthRequired;
        base.Height = 0;
        base.Show();
        this.dockingTimer.Enabled = true;
    }

    /// <summary>
    /// Grows 6 px per 10 ms tick while below the target. From 0 toward 140 that takes 24 ticks and
    /// stops at 144, then the display wait starts.
    /// </summary>
    private void dockingTimer_Show()
    {
        try
        {
            if (base.Height < this.heightRequired)
            {
                base.Height += 6;
                base.Location = new Point(base.Location.X, base.Location.Y - 6);
                base.Show();
            }
            else
            {
                this.dockingTimer.Enabled = false;
                this.waitPopTimer.Enabled = true;
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Shrinks 6 px per tick and hides once the height is 6 px or less; 144 reaches 6 after 23
    /// ticks.
    /// </summary>
    private void dockingTimer_Hide()
    {
        if (base.Height > 6)
        {
            base.Height -= 6;
            base.Location = new Point(base.Location.X, base.Location.Y + 6);
            return;
        }
        this.hideTimer.Enabled = false;
        base.Hide();
        // A clicked popup has left the container and nothing shows it again.
        if (!NotificationPopup.container.ContainsValue(this))
        {
            base.Close();
        }
    }
}
