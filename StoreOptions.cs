/// <summary>
/// Holds one set of options as plain private fields, each read and written through its own getter
/// and setter pair with no checks or side effects. A new instance starts with every string and the
/// tag list null and both flags false, so readers must handle null until a setter runs.
/// </summary>
public sealed class StoreOptions
{
	private bool enabled;

	private string title;

	private string author;

	private string version;

	private string source;

	private string category;

	private string label;

	private bool hidden;

	private string path;

	private System.Collections.Generic.List<string> tags;

	private string note;

	public StoreOptions()
	{
	}

	public bool IsEnabled()
	{
		return this.enabled;
	}

	public void SetEnabled(bool value)
	{
		this.enabled = value;
	}

	public string GetTitle()
	{
		return this.title;
	}

	public void SetTitle(string value)
	{
		this.title = value;
	}

	public string GetAuthor()
	{
		return this.author;
	}

	public void SetAuthor(string value)
	{
		this.author = value;
	}

	public string GetVersion()
	{
		return this.version;
	}

	public void SetVersion(string value)
	{
		this.version = value;
	}

	public string GetSource()
	{
		return this.source;
	}

	public void SetSource(string value)
	{
		this.source = value;
	}

	public string GetCategory()
	{
		return this.category;
	}

	public void SetCategory(string value)
	{
		this.category = value;
	}

	public string GetLabel()
	{
		return this.label;
	}

	public void SetLabel(string value)
	{
		this.label = value;
	}

	public bool IsHidden()
	{
		return this.hidden;
	}

	public void SetHidden(bool value)
	{
		this.hidden = value;
	}

	public string GetPath()
	{
		return this.path;
	}

	public void SetPath(string value)
	{
		this.path = value;
	}

	/// <summary>
	/// Returns the stored list itself, not a copy, so changes a caller makes to it show up here;
	/// SetTags likewise keeps the caller's list.
	/// </summary>
	public System.Collections.Generic.List<string> GetTags()
	{
		return this.tags;
	}

	public void SetTags(System.Collections.Generic.List<string> value)
	{
		this.tags = value;
	}

	public string GetNote()
	{
		return this.note;
	}

	public void SetNote(string value)
	{
		this.note = value;
	}
}
