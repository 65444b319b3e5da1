// Stand-in for Ogury Presage (ads): a started service serves the ad, which the player closes at once.
public static class WPresage
{
	public interface IADHandler
	{
		void OnAdNotFound();
		void OnAdFound();
		void OnAdClosed();
	}

	static bool s_started;

	public static void Initialize()
	{
		s_started = true;
	}

	public static void AdToServe(string type, IADHandler handler)
	{
		if (!s_started)
		{
			handler.OnAdNotFound();
			return;
		}
		handler.OnAdFound();
		handler.OnAdClosed();
	}
}
