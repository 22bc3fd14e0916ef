// Stand-in for the text mesh localization plug-in: no language text is loaded, so a key shows itself.
public static class Language
{
	public static string Get(string key) { return key; }
}
