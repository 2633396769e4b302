/// <summary>
/// Type of one of MainForm's fields; its members are in the hidden bodies.
/// </summary>
internal sealed class Settings
{
}
