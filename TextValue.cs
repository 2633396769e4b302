/// <summary>
/// Holds one string, null until set, and reports value tag 4 for it.
/// </summary>
internal sealed class TextValue : cd
{
	private string text;

	public TextValue()
	{
	}

	internal string GetText()
	{
		return text;
	}

	internal void SetText(string value)
	{
		text = value;
	}

	public override byte ValueTag()
	{
		return 4;
	}
}
