// Sign-in stand-in for UnityEngine.Social (Google Play Games): signs in at once, unless a test has set
// signInFails; achievements load as an empty list.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
	}

	public class LocalUser
	{
		public void Authenticate(Action<bool> callback) { callback(!Social.signInFails); }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static bool signInFails;

		public static LocalUser localUser = new LocalUser();

		public static void LoadAchievements(Action<IAchievement[]> callback) { callback(new IAchievement[0]); }
	}
}
