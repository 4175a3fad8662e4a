// Stand-in for Unity Ads: there is no ad network here, so initialising it has nothing to do. The
// scripts show their ads through the Heyzap stand-in.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string gameId, bool testMode = false)
		{
		}
	}
}
