// Stand-in for the ads service: it shows nothing and writes a line saying what was asked.
using com.freak.promise;

public enum GameState { MENU, LEVEL_COMPLETE, LEVEL_FAIL }

public class PromiseAdsManager {
	public static readonly PromiseAdsManager Instance = new PromiseAdsManager();

	public void ShowAd (GameState state) {
		AdsLog.Write("show " + state);
	}

	public void ShowMoreGamesNew () {
		AdsLog.Write("more games");
	}
}

namespace com.freak.promise {

	// The service's own namespace, which Leveltarget imports.
	public static class AdsLog {
		public static void Write (string asked) {
			System.Console.WriteLine("ads: " + asked);
		}
	}
}
