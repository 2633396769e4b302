/// <summary>
/// Holds a single int that starts at zero and is read and replaced through its getter and setter.
/// </summary>
internal sealed class IntHolder
{
	private int value;

	public IntHolder()
	{
	}

	internal int GetValue()
	{
		return value;
	}

	internal void SetValue(int newValue)
	{
		value = newValue;
	}
}
