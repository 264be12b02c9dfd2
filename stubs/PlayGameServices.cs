// Stand-in for the Google Play Games sign-in service (Prime31's PlayGameServices and GPGManager): not
// signed in until authenticate(), which signs in and raises the success event, or raises the failure
// event when a test has set signInFails. Each call prints what it was asked; snapshots are kept by key.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Prime31
{
	public enum GPGSnapshotConflictPolicy { MostRecentlyModified }

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;

		internal static void Raise(bool succeeded, string param) => (succeeded ? authenticationSucceededEvent : authenticationFailedEvent)?.Invoke(param);
	}

	public static class PlayGameServices
	{
		public static bool signInFails;
		public static Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]>();
		static bool signedIn;

		public static bool isSignedIn() => signedIn;
		public static void signOut() => signedIn = false;

		public static void authenticate()
		{
			signedIn = !signInFails;
			Debug.Log("GPG authenticate: " + (signedIn ? "signed in" : "failed"));
			GPGManager.Raise(signedIn, signedIn ? "player" : "sign-in failed");
		}

		public static void unlockAchievement(string achId, bool showsCompletionNotification) => Debug.Log("GPG unlockAchievement " + achId);
		public static void showAchievements() => Debug.Log("GPG showAchievements");
		public static void showLeaderboard(string leaderboardId) => Debug.Log("GPG showLeaderboard " + leaderboardId);

		public static void showSnapshotList(int maxSavedGamesToShow, string title, bool allowCreation, bool allowDelete) =>
			Debug.Log("GPG showSnapshotList " + maxSavedGamesToShow + ", " + title + ", creation " + allowCreation + ", delete " + allowDelete);

		public static void loadSnapshot(string snapshotName) => Debug.Log("GPG loadSnapshot " + snapshotName + ": "
			+ (snapshots.TryGetValue(snapshotName, out byte[] data) ? Encoding.UTF8.GetString(data) : "none saved"));

		public static void saveSnapshot(string snapshotName, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy conflictPolicy)
		{
			snapshots[snapshotName] = data;
			Debug.Log("GPG saveSnapshot " + snapshotName + ": " + Encoding.UTF8.GetString(data) + " (" + description + ", " + conflictPolicy + ")");
		}
	}
}
