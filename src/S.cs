/// <summary>
/// The translation call. No translation table is part of this fragment, so the text is returned
/// as it is.
/// </summary>
public static class S
{
	public static string _(string text)
	{
		return text;
	}
}
