// Stand-in for the obfuscator's virtual-machine runtime. The real one runs method bodies that
// sit encrypted in a resource which is not in the source; they are not decoded here. att() and
// atv() hand out an invoker and an empty stream, nq runs nothing and bmb returns null.
using System.IO;

internal static class ScriptRuntime
{
    private static readonly ScriptInvoker invoker = new ScriptInvoker();

    internal static ScriptInvoker att()
    {
        return invoker;
    }

    internal static Stream atv()
    {
        return Stream.Null;
    }
}

internal sealed class ScriptInvoker
{
    internal void nq(Stream module, string key, object[] args)
    {
    }

    internal object bmb(Stream module, string key, object[] args)
    {
        return null;
    }
}
