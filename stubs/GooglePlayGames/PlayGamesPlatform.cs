// Stand-in for the Play Games sign-in service, which is not rebuilt here: activating it only makes
// it the active social platform.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform {
		public static PlayGamesPlatform Activate () {
			PlayGamesPlatform platform = new PlayGamesPlatform ();
			Social.Active = platform;
			return platform;
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer {
	// Only a delegate names it.
	public class Invitation {
	}
}
