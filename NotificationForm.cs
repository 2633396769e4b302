/*
 * Shows a borderless, topmost notice that slides up at the bottom right of the primary screen,
 * stays for DisplayInterval ms, then slides down and hides. Show keeps one form per id in a static
 * map. Three timers run in turn: showTimer grows the form, stayTimer fires once and hands over to
 * hideTimer, which shrinks it. A click skips the stay and frees the id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class NotificationForm : Form
{
	private int targetHeight;

	private int noticeWidth;

	private IContainer components;

	private Timer showTimer;

	private Timer stayTimer;

	private Timer hideTimer;

	private Panel contentPanel;

	private Label timeLabel;

	private Label idLabel;

	private LineSpacingLabel messageText;

	/// <summary>
	/// Copied into stayTimer on Load, which fires during the first Show inside the constructor.
	/// </summary>
	public int DisplayInterval = 2000;

	private List<string> messages = new List<string>();

	/// <summary>
	/// An id is removed only by a click, so after an unclicked notice hides, Show for that id finds
	/// and re-shows the same form.
	/// </summary>
	private static Dictionary<int, NotificationForm> openNotices = new Dictionary<int, NotificationForm>();

	private NotificationForm(int id)
	{
		InitializeComponent();
		SetTargetHeight(140);
		SetNoticeWidth(256);
		timeLabel.Text = DateTime.Now.ToLocalTime().ToString();
		idLabel.Text = id.ToString();
		Display();
	}

	public string Message()
	{
		return messageText.Text;
	}

	public void SetMessage(string value)
	{
		messageText.Text = value;
	}

	public Color MessageColor()
	{
		return messageText.ForeColor;
	}

	public void SetMessageColor(Color value)
	{
		messageText.ForeColor = value;
	}

	/// <summary>
	/// For an open id it brings that form forward and restarts the slide-in unless it is sliding
	/// out, then returns null; only a new id creates and returns a form.
	/// </summary>
	public static NotificationForm Show(int id)
	{
		if (openNotices.ContainsKey(id))
		{
			openNotices[id].Activate();
			if (!openNotices[id].hideTimer.Enabled)
			{
				openNotices[id].showTimer.Enabled = true;
			}
			return null;
		}
		openNotices.Add(id, new NotificationForm(id));
		return openNotices[id];
	}

	private void OnShowTimerTick(object sender, EventArgs e)
	{
		SlideIn();
	}

	private void OnStayTimerTick(object sender, EventArgs e)
	{
		stayTimer.Enabled = false;
		hideTimer.Enabled = true;
	}

	private void OnHideTimerTick(object sender, EventArgs e)
	{
		SlideOut();
	}

	public void SetTargetHeight(int value)
	{
		targetHeight = value;
	}

	public int TargetHeight()
	{
		return targetHeight;
	}

	public void SetNoticeWidth(int value)
	{
		noticeWidth = value;
	}

	public int NoticeWidth()
	{
		return noticeWidth;
	}

	public void Display()
	{
		base.Width = noticeWidth;
		base.Height = 0;
		base.Show();
		showTimer.Enabled = true;
	}

	private void SlideIn()
	{
		try
		{
			// Each tick adds 6 px and moves the top up 6 px so the bottom edge stays put; from 0,
			// a 140 px target takes 24 ticks and stops at 144.
			if (base.Height < targetHeight)
			{
				base.Height += 6;
				base.Location = new Point(base.Location.X, base.Location.Y - 6);
				base.Show();
			}
			else
			{
				showTimer.Enabled = false;
				stayTimer.Enabled = true;
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// At 6 px or less it stops and hides. The form is hidden, not closed, unless a click freed its id.
	/// </summary>
	private void SlideOut()
	{
		if (base.Height > 6)
		{
			base.Height -= 6;
			base.Location = new Point(base.Location.X, base.Location.Y + 6);
		}
		else
		{
			hideTimer.Enabled = false;
			Hide();
			// A clicked notice has left openNotices and nothing shows it again.
			if (!openNotices.ContainsValue(this))
			{
				Close();
			}
		}
	}

	private void OnNoticeClick(object sender, EventArgs e)
	{
		stayTimer.Enabled = false;
		hideTimer.Enabled = true;
		openNotices.Remove(int.Parse(idLabel.Text));
	}

	private void OnMessageClick(object sender, EventArgs e)
	{
	}

	private void OnFormLoad(object sender, EventArgs e)
	{
		Screen primaryScreen = Screen.PrimaryScreen;
		// Places the form 20 px from the right and 40 px above the bottom of the working area;
		// SlideIn then lifts the top as the height grows.
		base.Location = new Point(primaryScreen.WorkingArea.Width - noticeWidth - 20, primaryScreen.WorkingArea.Height - 40);
		stayTimer.Interval = DisplayInterval;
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
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
		showTimer = new Timer(components);
		stayTimer = new Timer(components);
		hideTimer = new Timer(components);
		contentPanel = new Panel();
		messageText = new LineSpacingLabel(components);
		timeLabel = new Label();
		idLabel = new Label();
		contentPanel.SuspendLayout();
		SuspendLayout();
		showTimer.Interval = 10;
		showTimer.Tick += OnShowTimerTick;
		stayTimer.Interval = 10;
		stayTimer.Tick += OnStayTimerTick;
		hideTimer.Interval = 10;
		hideTimer.Tick += OnHideTimerTick;
		contentPanel.Controls.Add(messageText);
		contentPanel.Controls.Add(timeLabel);
		contentPanel.Location = new Point(8, 26);
		contentPanel.Name = StringTable.Get(1012124764);
		contentPanel.Size = new Size(240, 112);
		contentPanel.TabIndex = 1;
		contentPanel.Click += OnNoticeClick;
		messageText.Font = new Font(StringTable.Get(1012124751), 9f, FontStyle.Underline, GraphicsUnit.Point, 134);
		messageText.ForeColor = Color.Green;
		messageText.SetLineSpacing(5);
		messageText.Location = new Point(15, 11);
		messageText.MaximumSize = new Size(208, 76);
		messageText.Name = StringTable.Get(1012124740);
		messageText.Size = new Size(207, 18);
		messageText.TabIndex = 0;
		messageText.Text = StringTable.Get(1012124854);
		messageText.Click += OnMessageClick;
		timeLabel.AutoSize = true;
		timeLabel.Location = new Point(127, 92);
		timeLabel.Name = StringTable.Get(1012124833);
		timeLabel.Size = new Size(107, 12);
		timeLabel.TabIndex = 1;
		timeLabel.Text = StringTable.Get(1012124822);
		idLabel.AutoSize = true;
		idLabel.Location = new Point(228, 8);
		idLabel.Name = StringTable.Get(1012124926);
		idLabel.Size = new Size(11, 12);
		idLabel.TabIndex = 3;
		idLabel.Text = StringTable.Get(1012124899);
		base.AutoScaleDimensions = new SizeF(6f, 12f);
		base.AutoScaleMode = AutoScaleMode.Font;
		BackColor = SystemColors.Window;
		ClientSize = new Size(256, 146);
		Controls.Add(idLabel);
		Controls.Add(contentPanel);
		FormBorderStyle = FormBorderStyle.None;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = StringTable.Get(1012124891);
		base.Opacity = 0.9;
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.Manual;
		Text = StringTable.Get(1012124891);
		base.TopMost = true;
		base.Load += OnFormLoad;
		base.Click += OnNoticeClick;
		contentPanel.ResumeLayout(false);
		contentPanel.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}
}
