// Stand-in for the ad SDK, not the SDK itself: no network and no ads. It keeps the configuration it
// is given and logs each interstitial asked for.
using System.Collections.Generic;
using UnityEngine;

namespace PelderixAdSdk {

	/// <summary>
	/// Told how the SDK's network call for the ad configuration ended.
	/// </summary>
	public abstract class PELDERIXNetworkHandlerDelegate : MonoBehaviour {
		public abstract void NetworkCallFailure (string errorMsg);
		public abstract void NetworkCallSuccess (string data);
	}

	public static class MelrovikAds {
		/// <summary>
		/// The ad configuration given to init; null for none.
		/// </summary>
		public static string configuration;
		public static List<string> placementsAsked = new List<string> ();

		public static void init (string data) {
			configuration = data;
		}

		public static void getInterestitial (string placement) {
			placementsAsked.Add (placement);
			Debug.Log ("Ad: no interstitial shown for " + placement);
		}
	}
}
