// Stand-in for the Facebook SDK (a sign-in service): nobody is logged in, so the one call that the
// game makes, FB.API, answers with an error.
public delegate void FacebookDelegate (FBResult result);

public enum HttpMethod { GET }

public class FBResult
{
	public readonly string Text, Error;

	public FBResult (string text, string error) { Text = text; Error = error; }
}

public static class FB
{
	public static bool IsLoggedIn { get { return false; } }

	public static void API (string query, HttpMethod method, FacebookDelegate callback)
	{
		callback (new FBResult (string.Empty, "Not logged in"));
	}
}
