/*
 * Stand-in for the Google Play Games sign-in plugin. No sign-in service can be reached here:
 * Activate does nothing, and Social's local platform signs the player in. The vendor
 * types that the plugin files in src/ name, and that no job calls, are empty declarations.
 */
namespace GooglePlayGames {
	public static class PlayGamesPlatform {
		public static void Activate() { }
	}
}

namespace GooglePlayGames.Native.PInvoke {
	public class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi {
	public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Multiplayer {
	public class Invitation { }
}

namespace GooglePlayGames.BasicApi.Events {
	public interface IEvent { }
}

namespace Com.Google.Android.Gms.Common.Api {
	public class Status { }
}
