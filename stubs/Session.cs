// Stand-in for FiddlerCore's Session, the type MainForm.OnSessionComplete takes. FiddlerCore is
// not served by the package registry here; no proxy runs and nothing reads a member of it.
namespace Fiddler
{
    public class Session
    {
    }
}
