/// <summary>
/// Type of MainForm.Host; its members are in the hidden bodies.
/// </summary>
public sealed class Browser
{
}
