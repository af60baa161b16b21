// Stand-in for the phone's share sheet: a plain replacement that prints and keeps what was shared.
public static class SocialNetworks
{
	public static string sharedTitle;
	public static string sharedURL;

	public static void ShareURL (string title, string url)
	{
		System.Console.WriteLine ("Share " + title + ": " + url);
		sharedTitle = title;
		sharedURL = url;
	}
}
