// Stand-in for the obfuscator's string table. The real strings are hidden in the original build
// and are not decoded here: every lookup gives an empty string.
internal static class StringTable
{
    internal static string Get(int id)
    {
        return string.Empty;
    }
}
