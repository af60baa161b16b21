// Stand-in for the phone's share sheet: a plain replacement that prints what was shared and keeps its address.
public static class SocialNetworks
{
	public static string sharedURL;

	public static void ShareURL (string title, string url)
	{
		System.Console.WriteLine ("Share " + title + ": " + url);
		sharedURL = url;
	}
}
