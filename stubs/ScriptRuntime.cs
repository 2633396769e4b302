// Stand-in for the obfuscator's virtual-machine runtime. The real one runs method bodies that
// sit encrypted in a resource which is not in the source; they are not decoded here. GetInstance()
// and GetModule() hand out an invoker and an empty stream, Invoke runs nothing and
// InvokeWithResult returns null.
using System.IO;

internal static class ScriptRuntime
{
    private static readonly ScriptInvoker invoker = new ScriptInvoker();

    internal static ScriptInvoker GetInstance()
    {
        return invoker;
    }

    internal static Stream GetModule()
    {
        return Stream.Null;
    }
}

internal sealed class ScriptInvoker
{
    internal void Invoke(Stream module, string key, object[] args)
    {
    }

    internal object InvokeWithResult(Stream module, string key, object[] args)
    {
        return null;
    }
}
