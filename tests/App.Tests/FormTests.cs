using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Timer = System.Windows.Forms.Timer;

public class FormTests
{
    private static void PumpUntil(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    // A click as the control's Click event raises it.
    private static void Click(Control control)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    [Fact]
    public void ProgramMainOpensTheMainWindowAndReturnsWhenItCloses()
    {
        bool shown = false;
        var timer = new Timer { Interval = 500 };
        timer.Tick += (sender, e) =>
        {
            timer.Stop();
            MainForm main = Application.OpenForms.OfType<MainForm>().Single();
            shown = main.Visible;
            main.Close();
        };
        timer.Start();
        typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
        Assert.True(shown);
    }

    // Mono's X11 driver gives an icon-less form (ShowIcon = false) a wrong height once another
    // form has been shown in the same application domain, so each notice runs in a fresh one.
    private static void InFreshDomain(CrossAppDomainDelegate test)
    {
        AppDomain domain = AppDomain.CreateDomain("notice", null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            domain.DoCallBack(test);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void NoticeSlidesUpWaitsSlidesDownAndKeepsOnePerId()
    {
        InFreshDomain(() =>
        {
            NotificationPopup popup = NotificationPopup.GetOrCreate(7001);
            PumpUntil(() => popup.Height >= popup.GetTargetHeight());
            Assert.True(popup.Visible);
            // It stops within one 6 px step past its height.
            Assert.InRange(popup.Height, popup.GetTargetHeight(), popup.GetTargetHeight() + 5);
            Assert.Null(NotificationPopup.GetOrCreate(7001));
            PumpUntil(() => !popup.Visible);
            Assert.False(popup.Visible);
            // Hidden on the timer, it keeps its id; a click frees it.
            Assert.Null(NotificationPopup.GetOrCreate(7001));
            Click(popup);
            Assert.NotNull(NotificationPopup.GetOrCreate(7001));
        });
        InFreshDomain(() =>
        {
            NotificationForm notice = NotificationForm.Show(7002);
            PumpUntil(() => notice.Height >= notice.TargetHeight());
            Assert.InRange(notice.Height, notice.TargetHeight(), notice.TargetHeight() + 5);
            Assert.Null(NotificationForm.Show(7002));
        });
    }

    [Fact]
    public void BorderlessWindowShowsItsBackgroundAndItsTopRightCloses()
    {
        var form = new BorderlessForm();
        form.Show();
        PumpUntil(() => form.Visible);
        Assert.NotNull(form.BackgroundImage);
        Click(form.GetChildAtPoint(new Point(form.ClientSize.Width - 20, 10)));
        Assert.True(form.IsDisposed);
    }
}
