/// <summary>
/// Hands back the strings that the code keeps hidden, as they are given.
/// </summary>
internal class Module
{
	internal static string a(string text, int key)
	{
		return text;
	}
}

internal class c
{
	internal static string gz(string text)
	{
		return text;
	}
}
