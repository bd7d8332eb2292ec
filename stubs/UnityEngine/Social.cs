// Stand-in for the Unity engine's social API (UnityEngine.Social, UnityEngine.SocialPlatforms).
// The active platform is the Play Games stand-in once it is activated.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IScore
	{
		string userID { get; }
		long value { get; }
		int rank { get; }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static SocialPlatforms.ILocalUser localUser { get { return GooglePlayGames.PlayGamesPlatform.Instance.localUser; } }
	}
}
