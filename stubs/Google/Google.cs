// Stand-ins for Google Play Games and Google Mobile Ads as src/ calls them. No network: the
// platform signs in once activated, keeps and prints each report and answers success while
// signed in; a banner keeps and prints what it is told.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public static bool DebugLogEnabled;
		public List<string> reports = new List<string>();
		public bool authenticated { get; private set; }
		public ILocalUser localUser { get { return this; } }

		public static PlayGamesPlatform Activate() {
			PlayGamesPlatform p = Social.Active as PlayGamesPlatform;
			if (p == null) Social.Active = p = new PlayGamesPlatform();
			Engine.Print("Play Games activated");
			return p;
		}

		/// <summary>
		/// Sign-in here always succeeds at once; real Play Games sign-in can fail or be cancelled
		/// and then reports false.
		/// </summary>
		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			Engine.Print("Play Games: user signed in");
			callback(true);
		}

		void Report(string what, Action<bool> callback) {
			reports.Add(what);
			Engine.Print("Play Games: " + what);
			callback(authenticated);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { Report("achievement " + achievementID + " " + progress + "%", callback); }
		public void ReportScore(long score, string board, Action<bool> callback) { Report("score " + score + " to " + board, callback); }
		public void ShowAchievementsUI() { Engine.Print("Play Games: achievements screen opened"); }
		public void ShowLeaderboardUI() { Engine.Print("Play Games: leaderboards screen opened"); }
	}
}

namespace GoogleMobileAds.Api {
	public enum AdPosition { Top, Bottom }

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView {
		static int count;
		readonly int id = ++count;
		public List<string> actions = new List<string>();
		public bool visible;

		/// <summary>
		/// The ad unit, size and position are ignored here; the real BannerView uses them.
		/// </summary>
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		void Act(string what) {
			actions.Add(what);
			Engine.Print("banner " + id + " " + what);
		}

		public void LoadAd(AdRequest request) { Act("loaded"); }
		public void Show() { visible = true; Act("shown"); }
		public void Hide() { visible = false; Act("hidden"); }
		public void Destroy() { visible = false; Act("destroyed"); }
	}
}
