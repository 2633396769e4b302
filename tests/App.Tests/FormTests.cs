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

    // Slides up to its height, waits, slides out and hides (a wrapped height, 65538, never
    // reaches 6); hidden on the timer it keeps its id, and a click frees it.
    private static void SlidesUpAndOutAndAClickFreesItsId(Form notice, int height, Func<Form> again)
    {
        PumpUntil(() => notice.Height >= height);
        Assert.True(notice.Visible);
        // It stops within one 6 px step past its height.
        Assert.InRange(notice.Height, height, height + 5);
        Assert.Null(again());
        PumpUntil(() => !notice.Visible);
        Assert.False(notice.Visible);
        Assert.InRange(notice.Height, 0, 6);
        Assert.Null(again());
        Click(notice);
        using (Form next = again())
        {
            Assert.NotNull(next);
        }
    }

    [Fact]
    public void NoticesSlideUpAndOutWhileAnotherWindowIsOpenAndKeepOnePerId()
    {
        // The program's main window is always open while a notice shows.
        using (var main = new Form())
        {
            main.Show();
            NotificationPopup popup = NotificationPopup.GetOrCreate(7001);
            SlidesUpAndOutAndAClickFreesItsId(popup, popup.GetTargetHeight(), () => NotificationPopup.GetOrCreate(7001));
            NotificationForm notice = NotificationForm.Show(7002);
            SlidesUpAndOutAndAClickFreesItsId(notice, notice.TargetHeight(), () => NotificationForm.Show(7002));
        }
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
