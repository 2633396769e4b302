/*
 * A Windows Forms window whose work is done through ScriptRuntime. Apart from the settings
 * accessors, the Account name and password accessors and the native declarations, each method
 * packs its inputs into an object array and passes it, with a key string and the stream from
 * ScriptRuntime.GetModule(), to the invoker from ScriptRuntime.GetInstance(). The form itself
 * usually goes first in that array. Construction runs in a fixed order: the static constructor
 * once per process, then InitializeFields, which writes seven fields back through ref parameters,
 * then InitializeInstance. Static worker counters are shared by all instances, and native imports
 * cover WinINet options, process token privileges and ExitWindowsEx.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Code.Core.Model;
using Fiddler;
using Timer = System.Windows.Forms.Timer;

/// <summary>
/// Sealed, so no forwarding handler can be overridden. Dispose is the one override, and it also
/// goes through the invoker instead of running its own body.
/// </summary>
public sealed class MainForm : Form
{
	/// <summary>
	/// Shape of a one-string callback. ErrorSink holds one, and SetStatus matches this shape, so it
	/// can be stored there.
	/// </summary>
	public delegate void StatusHandler(string message);

	/// <summary>
	/// Three strings in, bool out. RunScriptBool has exactly this shape, so that method group can
	/// be assigned to Validator.
	/// </summary>
	public delegate bool ValidateHandler(string text, string value, string extra);

	/// <summary>
	/// The false defaults belong to the delegate type. A caller that invokes ResultSink without
	/// isError or isFinal passes false for them, whatever the wrapped method declares.
	/// </summary>
	public delegate void ResultHandler(string text, bool isError = false, bool isFinal = false);

	/// <summary>
	/// Pack = 1 puts the long straight after the 4-byte count, giving 16 bytes: count, 8-byte LUID,
	/// attributes. Default packing would align the long to offset 8 and make the block 24 bytes,
	/// which would not match a native token-privileges buffer with one entry.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct TokenPrivileges
	{
		/// <summary>
		/// Counts the privilege entries that follow; this layout has room for exactly one.
		/// </summary>
		public int PrivilegeCount;

		/// <summary>
		/// An 8-byte locally unique identifier, the same width as the ref long that
		/// LookupPrivilegeValueA fills.
		/// </summary>
		public long Luid;

		/// <summary>
		/// Flags that tell AdjustTokenPrivileges what to do with the privilege named by Luid, for
		/// example enable it.
		/// </summary>
		public int Attributes;
	}

	/// <summary>
	/// When append is omitted through MessageSink, false is passed.
	/// </summary>
	public delegate void MessageHandler(string text, bool append = false);

	/// <summary>
	/// The three int parameters line up with UpdateProgress(success, fail, total), so that method
	/// can be stored here as the callback.
	/// </summary>
	private Action<int, int, int> progressCallback;

	private static readonly object syncRoot;

	public MessageHandler MessageSink;

	public ResultHandler ResultSink;

	public ValidateHandler Validator;

	public StatusHandler ErrorSink;

	public string BaseUrl;

	protected Browser Host;

	private HtmlParser htmlParser;

	private FileStore fileStore;

	/// <summary>
	/// HashSet.Add returns false for a string already present, so a repeat is both ignored and
	/// detectable. The default string comparison is ordinal and case-sensitive.
	/// </summary>
	private HashSet<string> visitedUrls;

	private CookieCollection cookies;

	private Dictionary<string, StoreOptions> storeOptions;

	private string currentFolder;

	private List<string> linkList;

	private int pageIndex;

	/// <summary>
	/// Non-generic, so dequeued items come back as object and need a cast. InitializeFields writes
	/// it through a ref argument.
	/// </summary>
	private Queue taskQueue;

	/// <summary>
	/// Written back by InitializeFields from slot 3 of its argument array.
	/// </summary>
	private bool isRunning;

	private List<BatchArticleModel> batchArticles;

	private IList<long> selectedIds;

	/// <summary>
	/// Static and public, so one pair of counters is shared by all MainForm instances and can be
	/// read from other types.
	/// </summary>
	public static int ActiveWorkers;

	public static int MaxWorkers;

	/// <summary>
	/// A ManualResetEvent lets all waiting threads through while it is signaled and blocks them
	/// after Reset, unlike an auto-reset event, which releases one waiter per Set.
	/// </summary>
	private ManualResetEvent pauseEvent;

	private string workDirectory;

	private string configFile;

	/// <summary>
	/// Filled through the last ref argument of InitializeFields.
	/// </summary>
	private HashSet<string> knownTitles;

	/// <summary>
	/// GetSettings and SetSettings read and replace this reference as-is, with no copy and no
	/// change notification.
	/// </summary>
	private Settings settings;

	private IContainer components;

	private TextBox textBox1;

	private RichTextBox richTextBox1;

	private Label label1;

	private Label label2;

	private Panel panel1;

	/// <summary>
	/// Public, unlike the other controls, so code outside the form can reach the start button.
	/// </summary>
	public Button StartButton;

	/// <summary>
	/// A Forms timer raises Tick on the UI thread, so its handlers can touch controls without
	/// Invoke.
	/// </summary>
	private Timer timer1;

	private TabControl tabControl1;

	private TabPage tabPage1;

	private TabPage tabPage2;

	private CheckBox checkBox1;

	private CheckBox checkBox2;

	private CheckBox checkBox3;

	private CheckBox checkBox4;

	private CheckBox checkBox5;

	private CheckBox checkBox6;

	private CheckBox checkBox7;

	private CheckBox checkBox8;

	private TabPage tabPage3;

	private TabPage tabPage4;

	private TextBox textBox2;

	private Button button1;

	private Button button2;

	private Button button3;

	private Panel panel2;

	private Label label3;

	private Button button4;

	private Button button5;

	private CheckBox checkBox9;

	private Button button6;

	private Label label4;

	private Timer timer2;

	private TextBox textBox3;

	private CheckBox checkBox10;

	private Label label5;

	private Panel panel3;

	private CheckBox checkBox11;

	private TabPage tabPage5;

	private Label label6;

	private CheckBox checkBox12;

	private CheckBox checkBox13;

	private Label label7;

	private TabPage tabPage6;

	private Button button7;

	private RichTextBox richTextBox2;

	private Button button8;

	private Button button9;

	private CheckBox checkBox14;

	private Panel panel4;

	private LinkLabel linkLabel1;

	private TextBox textBox4;

	private Button button10;

	private Label label8;

	private Label label9;

	private TextBox textBox5;

	private DateTimePicker dateTimePicker1;

	private GroupBox groupBox1;

	private RadioButton radioButton1;

	private RadioButton radioButton2;

	private RadioButton radioButton3;

	private RadioButton radioButton4;

	private RadioButton radioButton5;

	private LineSpacingLabel lineSpacingLabel1;

	private Button button11;

	private Label label10;

	private TextBox textBox6;

	private Label label11;

	private Label label12;

	private CheckBox checkBox15;

	private Button button12;

	private TabPage tabPage7;

	private TextBox textBox7;

	private Label label13;

	private Panel panel5;

	private Button button13;

	private PictureBox pictureBox1;

	private LinkLabel linkLabel2;

	private CheckBox checkBox16;

	private Timer timer3;

	private CheckBox checkBox17;

	private Button button14;

	private Button button15;

	private Button button16;

	private Button button17;

	private Label label14;

	private RichTextBox richTextBox3;

	private Button button18;

	private TabPage tabPage8;

	private TextBox textBox8;

	private Button button19;

	private Button button20;

	private LinkLabel linkLabel3;

	private PictureBox pictureBox2;

	private Button button21;

	private CheckBox checkBox18;

	private TextBox textBox9;

	/// <summary>
	/// Passing 0 as hInternet targets the process-wide WinINet settings rather than one session.
	/// buffer and bufferLength carry the option data. With SetLastError, Marshal.GetLastWin32Error
	/// gives the failure code after a false return.
	/// </summary>
	[DllImport("wininet", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = "InternetSetOption", SetLastError = true)]
	public static extern bool InternetSetOption(int hInternet, int option, nint buffer, int bufferLength);

	/// <summary>
	/// Returns a pseudo-handle for the calling process that does not need to be closed.
	/// </summary>
	[DllImport("kernel32.dll", ExactSpelling = true, EntryPoint = "GetCurrentProcess")]
	internal static extern nint GetCurrentProcess();

	/// <summary>
	/// On success the token handle is written into tokenHandle. desiredAccess must include the
	/// adjust and query rights if the handle is later passed to AdjustTokenPrivileges.
	/// </summary>
	[DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true, EntryPoint = "OpenProcessToken")]
	internal static extern bool OpenProcessToken(nint processHandle, int desiredAccess, ref nint tokenHandle);

	/// <summary>
	/// Explicit ANSI entry point. A null systemName looks the name up on the local machine, and the
	/// LUID comes back through luid in the same form TokenPrivileges.Luid holds.
	/// </summary>
	[DllImport("advapi32.dll", SetLastError = true)]
	internal static extern bool LookupPrivilegeValueA(string systemName, string name, ref long luid);

	/// <summary>
	/// With disableAll set to true, newState is ignored and all privileges are dropped. The call
	/// can return true without assigning every privilege, which only the last-error code shows;
	/// that is why SetLastError is on.
	/// </summary>
	[DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true, EntryPoint = "AdjustTokenPrivileges")]
	internal static extern bool AdjustTokenPrivileges(nint tokenHandle, bool disableAll, ref TokenPrivileges newState, int bufferLength, nint previousState, nint returnLength);

	/// <summary>
	/// flags selects log off, shutdown or restart. Shutdown and restart fail unless the process
	/// token has the shutdown privilege enabled, which the three token imports above can arrange.
	/// </summary>
	[DllImport("user32.dll", ExactSpelling = true, SetLastError = true, EntryPoint = "ExitWindowsEx")]
	internal static extern bool ExitWindowsEx(int flags, int reason);

	/// <summary>
	/// The order matters: InitializeFields writes the seven ref fields first. By the time
	/// InitializeInstance hands this to the invoker, those fields already hold the returned values.
	/// </summary>
	public MainForm()
	{
		InitializeFields(ref BaseUrl, ref storeOptions, ref taskQueue, ref isRunning, ref workDirectory, ref configFile, ref knownTitles);
		InitializeInstance();
	}

	/// <summary>
	/// Runs once, before the first instance is built or any static member is used. It has no
	/// instance to pass, so the argument array is null.
	/// </summary>
	static MainForm()
	{
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KVkr-J:W<)", null);
	}

	/// <summary>
	/// The invoked routine receives the arguments in the order this, url, path, fileName. The
	/// result is unboxed to bool, so a null or non-bool result throws instead of reading as false.
	/// </summary>
	public bool RunScriptBool(string url, string path, string fileName)
	{
		object[] args = new object[4]
		{
			this,
			url,
			path,
			fileName
		};
		return (bool)ScriptRuntime.GetInstance().InvokeWithResult(ScriptRuntime.GetModule(), "", args);
	}

	private void StartProxy()
	{
		object[] args = new object[1] { this };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KOk+<J:W<)", args);
	}

	/// <summary>
	/// Hands the Fiddler Session object on together with the form.
	/// </summary>
	private void OnSessionComplete(Session oSession)
	{
		object[] args = new object[2] { this, oSession };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KL3V3J:W<)", args);
	}

	private void OpenUrl(string url)
	{
		object[] args = new object[2] { this, url };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KMp9RJ:W<)", args);
	}

	private void StopProxy()
	{
		object[] args = new object[1] { this };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KXLT1J:W<)", args);
	}

	private void OnStartClick(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KUV(YJ:W<)", args);
	}

	public void OnStopClick(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KF[@'J:W<)", args);
	}

	/// <summary>
	/// Matches the AsyncCallback signature, so it can be given to a Begin call. It then runs on
	/// whichever thread completes the operation, not necessarily the UI thread.
	/// </summary>
	private void OnAsyncCompleted(IAsyncResult res)
	{
		object[] args = new object[2] { this, res };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KR9hVJ:W<)", args);
	}

	private void ResetState()
	{
		object[] args = new object[1] { this };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "K_#>%J:W<)", args);
	}

	/// <summary>
	/// e is passed by reference inside the array, so a Cancel set by the invoked routine stops the
	/// tab change.
	/// </summary>
	private void OnTabSelecting(object sender, TabControlCancelEventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KG:A?J:W<)", args);
	}

	private void UpdateControls()
	{
		object[] args = new object[1] { this };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KR!]UJ:W<)", args);
	}

	/// <summary>
	/// Array order: form, text, then isToDisplay boxed as a bool.
	/// </summary>
	public void SetOption(string text, bool isToDisplay)
	{
		object[] args = new object[3] { this, text, isToDisplay };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KO_KHJ:W<)", args);
	}

	/// <summary>
	/// Fits StatusHandler, so it can serve as ErrorSink.
	/// </summary>
	public void SetStatus(string text)
	{
		object[] args = new object[2] { this, text };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "K[8#\"J:W<)", args);
	}

	/// <summary>
	/// Each HandleEventN has the EventHandler shape and differs from the others only in the key
	/// string it passes. sender and e are forwarded as received.
	/// </summary>
	private void HandleEvent1(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KMgrfJ:W<)", args);
	}

	private void HandleEvent2(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KH^&DJ:W<)", args);
	}

	/// <summary>
	/// Raised only after closing has gone ahead, so nothing done here can keep the window open.
	/// </summary>
	private void OnFormClosed(object sender, FormClosedEventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KWhV8J:W<)", args);
	}

	private void HandleEvent3(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KUh[hJ:W<)", args);
	}

	private void HandleEvent4(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KO=;)J:W<)", args);
	}

	private void HandleEvent5(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "K\\Q!NJ:W<)", args);
	}

	private void HandleEvent6(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KZj@LJ:W<)", args);
	}

	private void HandleEvent7(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KO\"_8J:W<)", args);
	}

	private void HandleEvent8(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KUrd1J:W<)", args);
	}

	private void HandleEvent9(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "K^:%?J:W<)", args);
	}

	private void HandleEvent10(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KY&LaJ:W<)", args);
	}

	private void HandleEvent11(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KS(n3J:W<)", args);
	}

	private void HandleEvent12(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KFoejJ:W<)", args);
	}

	/// <summary>
	/// MouseEventArgs carries the button and the click position in client coordinates of sender.
	/// </summary>
	private void OnMouseClicked(object sender, MouseEventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KWi.GJ:W<)", args);
	}

	/// <summary>
	/// Setting e.Cancel before this returns keeps the form open, and OnFormClosed is then not
	/// raised.
	/// </summary>
	private void OnFormClosing(object sender, FormClosingEventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KIsilJ:W<)", args);
	}

	private void HandleEvent13(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "K[M?)J:W<)", args);
	}

	private void HandleEvent14(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KG0,rJ:W<)", args);
	}

	private void HandleEvent15(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KLCTNJ:W<)", args);
	}

	private void HandleEvent16(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KP?3sJ:W<)", args);
	}

	private void HandleEvent17(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KVsEWJ:W<)", args);
	}

	private void HandleEvent18(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KT1V>J:W<)", args);
	}

	private void HandleEvent19(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KM7>[J:W<)", args);
	}

	private void HandleEvent20(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KY3.sJ:W<)", args);
	}

	private void OnLinkClicked1(object sender, LinkLabelLinkClickedEventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KF#/EJ:W<)", args);
	}

	private void HandleEvent21(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "K[#g<J:W<)", args);
	}

	/// <summary>
	/// Static, so the array holds only text and error, with no form reference.
	/// </summary>
	public static void SaveText(string text, string error)
	{
		object[] args = new object[2] { text, error };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "K_3<?J:W<)", args);
	}

	private void HandleEvent22(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KFFK.J:W<)", args);
	}

	private void HandleEvent23(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KS5hMJ:W<)", args);
	}

	/// <summary>
	/// Static with a null argument array. The result is unboxed, so a null result throws.
	/// </summary>
	public static bool IsElevated()
	{
		return (bool)ScriptRuntime.GetInstance().InvokeWithResult(ScriptRuntime.GetModule(), "KL`t9J:W<)", null);
	}

	/// <summary>
	/// Same pattern as IsElevated: null arguments and an unboxed bool result.
	/// </summary>
	public static bool IsDebugMode()
	{
		return (bool)ScriptRuntime.GetInstance().InvokeWithResult(ScriptRuntime.GetModule(), "KZV2gJ:W<)", null);
	}

	/// <summary>
	/// Plain field accessor; nothing is loaded or copied.
	/// </summary>
	private Settings GetSettings()
	{
		return settings;
	}

	private void SetSettings(Settings value)
	{
		settings = value;
	}

	/// <summary>
	/// LoadState, SaveState and ApplyState each pass only the form, so whatever they change must be
	/// reached through it.
	/// </summary>
	private void LoadState()
	{
		object[] args = new object[1] { this };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KNeV8J:W<)", args);
	}

	private void SaveState()
	{
		object[] args = new object[1] { this };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "K\\Z]bJ:W<)", args);
	}

	private void ApplyState()
	{
		object[] args = new object[1] { this };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KSBJ^J:W<)", args);
	}

	private void HandleEvent24(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "K_1[fJ:W<)", args);
	}

	private void HandleEvent25(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KOU@)J:W<)", args);
	}

	private void HandleEvent26(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "K\\WG[J:W<)", args);
	}

	private void HandleEvent27(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KJfW^J:W<)", args);
	}

	private void HandleEvent28(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KYOF?J:W<)", args);
	}

	private void HandleEvent29(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KR0GLJ:W<)", args);
	}

	private void OnLinkClicked2(object sender, LinkLabelLinkClickedEventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KRLIfJ:W<)", args);
	}

	private void HandleEvent30(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "K]Sq`J:W<)", args);
	}

	private void HandleEvent31(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KJT?XJ:W<)", args);
	}

	/// <summary>
	/// count is boxed as the only element. The method is static, so no form goes with it.
	/// </summary>
	public static void SetDelay(int count)
	{
		object[] args = new object[1] { count };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KM]RAJ:W<)", args);
	}

	private void HandleEvent32(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KWLr(J:W<)", args);
	}

	private void HandleEvent33(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KFFW2J:W<)", args);
	}

	private void HandleEvent34(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KX7>,J:W<)", args);
	}

	/// <summary>
	/// e.Graphics is valid only during this paint call, so drawing has to finish before the invoked
	/// routine returns.
	/// </summary>
	private void OnPanelPaint(object sender, PaintEventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "K[IVkJ:W<)", args);
	}

	private void HandleEvent35(object sender, EventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KUT*\"J:W<)", args);
	}

	/// <summary>
	/// Setting e.Handled in the invoked routine stops the character from reaching the control.
	/// </summary>
	private void OnKeyPressed(object sender, KeyPressEventArgs e)
	{
		object[] args = new object[3] { this, sender, e };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KFQ4^J:W<)", args);
	}

	/// <summary>
	/// disposing is boxed and forwarded. True means the call came from Dispose() and managed
	/// objects may be released; false means it came from a finalizer.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		object[] args = new object[2] { this, disposing };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KSRm/J:W<)", args);
	}

	/// <summary>
	/// Control creation and layout go through the invoker like the other members, with only the
	/// form passed.
	/// </summary>
	private void InitializeComponent()
	{
		object[] args = new object[1] { this };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KSqaDJ:W<)", args);
	}

	/// <summary>
	/// Array order: form, resName, clearFirst, isDownload, with both flags boxed.
	/// </summary>
	private void LoadResource(string resName, bool clearFirst, bool isDownload)
	{
		object[] args = new object[4] { this, resName, clearFirst, isDownload };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KQ,7mJ:W<)", args);
	}

	/// <summary>
	/// Example: 3 successes and 1 failure out of 10 arrive as boxed 3, 1 and 10 in slots 1 to 3,
	/// after the form in slot 0.
	/// </summary>
	private void UpdateProgress(int success, int fail, int total)
	{
		object[] args = new object[4] { this, success, fail, total };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KVQ\\FJ:W<)", args);
	}

	private void ResetProgress()
	{
		object[] args = new object[1] { this };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KL2hrJ:W<)", args);
	}

	/// <summary>
	/// Static, so it can run before InitializeInstance. The seven values travel out in an array and
	/// come back through the refs.
	/// </summary>
	private static void InitializeFields(ref string baseUrl, ref Dictionary<string, StoreOptions> options, ref Queue queue, ref bool running, ref string directory, ref string file, ref HashSet<string> titles)
	{
		object[] args = new object[7] { baseUrl, options, queue, running, directory, file, titles };
		ScriptInvoker invoker = ScriptRuntime.GetInstance();
		Stream stream = ScriptRuntime.GetModule();
		try
		{
			// The routine can only replace slots in the array; it cannot reach the caller's
			// variables directly. The finally block below carries the slots back.
			invoker.Invoke(stream, "", args);
		}
		finally
		{
			// Runs in a finally block, so the refs are written back even when Invoke throws,
			// taking whatever the slots hold at that point.
			baseUrl = (string)args[0];
			options = (Dictionary<string, StoreOptions>)args[1];
			queue = (Queue)args[2];
			// Unboxing: a null slot throws NullReferenceException and a slot of another type
			// throws InvalidCastException. For example, false goes out, the routine stores true,
			// and running ends up true.
			running = (bool)args[3];
			directory = (string)args[4];
			file = (string)args[5];
			titles = (HashSet<string>)args[6];
		}
	}

	/// <summary>
	/// Runs after the ref fields are set; it passes only the form.
	/// </summary>
	private void InitializeInstance()
	{
		object[] args = new object[1] { this };
		ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KOXV0J:W<)", args);
	}

	/// <summary>
	/// Holds a user name and password in plain fields; Login hands the whole Account to the
	/// invoker.
	/// </summary>
	public sealed class Account
	{
		private string userName;

		private string password;

		public string GetUserName()
		{
			return userName;
		}

		public void SetUserName(string value)
		{
			userName = value;
		}

		public string GetPassword()
		{
			return password;
		}

		public void SetPassword(string value)
		{
			password = value;
		}

		/// <summary>
		/// Passes the Account itself as the only argument, not the enclosing form.
		/// </summary>
		public void Login()
		{
			object[] args = new object[1] { this };
			ScriptRuntime.GetInstance().Invoke(ScriptRuntime.GetModule(), "KZr&'J:W<)", args);
		}
	}
}
