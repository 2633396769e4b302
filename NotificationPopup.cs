/*
 * Shows a borderless, topmost popup at the bottom right of the primary screen that slides up,
 * waits, then slides down, keeping at most one popup per id in a static dictionary. Three Forms
 * timers run this sequence on the UI thread: dockingTimer grows the form, waitPopTimer holds it
 * for displayInterval milliseconds, and hideTimer shrinks it. A click unregisters the popup and it
 * closes once it has slid down; a popup that only times out is hidden but stays registered, so
 * GetOrCreate with its id slides it in again.
 */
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

    /// <summary>
    /// Copied into waitPopTimer.Interval during Load, which runs inside the constructor's first
    /// Show, so changing this field later has no effect.
    /// </summary>
    public int displayInterval = 2000;

    private int heightRequired;

    private int widthRequired;

    private IContainer components;

    private Timer dockingTimer;

    private Timer waitPopTimer;

    private Timer hideTimer;

    private Panel contentPanel;

    private Label timeLabel;

    private LineSpacingLabel messageText;

    private Label idLabel;

    private static Dictionary<int, NotificationPopup> openPopups = new Dictionary<int, NotificationPopup>();

    public string GetMessageText()
    {
        return this.messageText.Text;
    }

    public void SetMessageText(string text)
    {
        this.messageText.Text = text;
    }

    public Color GetMessageColor()
    {
        return this.messageText.ForeColor;
    }

    public void SetMessageColor(Color color)
    {
        this.messageText.ForeColor = color;
    }

    /// <summary>
    /// Returns the new popup, already showing, or null when the id is registered; in that case the
    /// existing popup is brought forward and, unless it is sliding down, slides in again.
    /// </summary>
    public static NotificationPopup GetOrCreate(int id)
    {
        if (NotificationPopup.openPopups.ContainsKey(id))
        {
            NotificationPopup.openPopups[id].Activate();
            if (!NotificationPopup.openPopups[id].hideTimer.Enabled)
            {
                NotificationPopup.openPopups[id].dockingTimer.Enabled = true;
            }
            return null;
        }
        NotificationPopup.openPopups.Add(id, new NotificationPopup(id));
        return NotificationPopup.openPopups[id];
    }

    private void dockingTimer_Tick(object sender, EventArgs e)
    {
        this.SlideIn();
    }

    private void waitPopTimer_Tick(object sender, EventArgs e)
    {
        this.waitPopTimer.Enabled = false;
        this.hideTimer.Enabled = true;
    }
    //hide
    private void hideTimer_Tick(object sender, EventArgs e)
    {
        this.SlideOut();
    }
    private void NotificationPopup_Click(object sender, EventArgs e)
    {
        this.waitPopTimer.Enabled = false;
        this.hideTimer.Enabled = true;
        // The id is read back from idLabel, where the constructor stored it as text.
        NotificationPopup.openPopups.Remove(int.Parse(this.idLabel.Text));
    }
    private void messageText_Click(object sender, EventArgs e)
    {
    }
    private void NotificationPopup_Load(object sender, EventArgs e)
    {
        Screen primaryScreen = Screen.PrimaryScreen;
        // Puts the left edge 20 pixels in from the working area's right side and the top 40 pixels
        // above its bottom; a 1920x1040 working area and width 256 give (1644, 1000).
        base.Location = new Point(primaryScreen.WorkingArea.Width - this.widthRequired - 20, primaryScreen.WorkingArea.Height - 40);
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
        this.contentPanel = new Panel();
        this.messageText = new LineSpacingLabel(this.components);
        this.timeLabel = new Label();
        this.idLabel = new Label();
        this.contentPanel.SuspendLayout();
        base.SuspendLayout();
        this.dockingTimer.Interval = 10;
        this.dockingTimer.Tick += new EventHandler(this.dockingTimer_Tick);
        this.waitPopTimer.Interval = 10;
        this.waitPopTimer.Tick += new EventHandler(this.waitPopTimer_Tick);
        this.hideTimer.Interval = 10;
        this.hideTimer.Tick += new EventHandler(this.hideTimer_Tick);
        this.contentPanel.Controls.Add(this.messageText);
        this.contentPanel.Controls.Add(this.timeLabel);
        this.contentPanel.Location = new Point(8, 26);
        this.contentPanel.Name = "panel2";
        this.contentPanel.Size = new Size(240, 112);
        this.contentPanel.TabIndex = 1;
        this.contentPanel.Click += new EventHandler(this.NotificationPopup_Click);
        this.messageText.Font = new Font("微软雅黑", 9f, FontStyle.Underline, GraphicsUnit.Point, 134);
        this.messageText.ForeColor = Color.Green;
        this.messageText.SetLineSpacing(5);
        this.messageText.Location = new Point(15, 11);
        this.messageText.MaximumSize = new Size(208, 76);
        this.messageText.Name = "label1";
        this.messageText.Size = new Size(207, 18);
        this.messageText.TabIndex = 0;
        this.messageText.Text = "下载完成!";
        this.messageText.Click += new EventHandler(this.messageText_Click);
        this.timeLabel.AutoSize = true;
        this.timeLabel.Location = new Point(127, 92);
        this.timeLabel.Name = "label3";
        this.timeLabel.Size = new Size(107, 12);
        this.timeLabel.TabIndex = 1;
        this.timeLabel.Text = "通知消息由微豆卫士提供";
        this.idLabel.AutoSize = true;
        this.idLabel.Location = new Point(228, 8);
        this.idLabel.Name = "label_identify";
        this.idLabel.Size = new Size(11, 12);
        this.idLabel.TabIndex = 3;
        this.idLabel.Text = "0";
        base.AutoScaleDimensions = new SizeF(6f, 12f);
        base.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Window;
        base.ClientSize = new Size(256, 146);
        base.Controls.Add(this.idLabel);
        base.Controls.Add(this.contentPanel);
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
        this.contentPanel.ResumeLayout(false);
        this.contentPanel.PerformLayout();
        base.ResumeLayout(false);
        base.PerformLayout();
    }


    private NotificationPopup(int id)
    {
        this.InitializeComponent();
        // Slide-in grows the form from 0 in steps of 6, so with a target of 140 it stops at 144,
        // the first multiple of 6 that is not below 140.
        this.SetTargetHeight(140);
        this.SetPopupWidth(256);
        this.timeLabel.Text = DateTime.Now.ToLocalTime().ToString();
        this.idLabel.Text = id.ToString();
        this.ShowPopup();
    }

    public void SetPopupWidth(int width)
    {
        this.widthRequired = width;
    }

    public int GetPopupWidth()
    {
        return this.widthRequired;
    }

    public void SetTargetHeight(int height)
    {
        this.heightRequired = height;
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
    /// Raising the top by the same 6 pixels the height grows keeps the bottom edge fixed during the
    /// 10 ms ticks.
    /// </summary>
    private void SlideIn()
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
    /// From 144 the form shrinks 6 pixels per tick while moving down, and it is hidden once the
    /// height is 6 or less.
    /// </summary>
    private void SlideOut()
    {
        if (base.Height > 6)
        {
            base.Height -= 6;
            base.Location = new Point(base.Location.X, base.Location.Y + 6);
            return;
        }
        this.hideTimer.Enabled = false;
        base.Hide();
        // A clicked popup has left openPopups and nothing shows it again.
        if (!NotificationPopup.openPopups.ContainsValue(this))
        {
            base.Close();
        }
    }
}
