/*
 * Turns purchase results and shop selection changes into feedback for the player. Handlers are
 * attached to static events on IAPManager and ShopManager while the component is enabled, and
 * detached when it is disabled. A successful purchase id is matched against a fixed set of product
 * ids to pick a message, which is shown through ShopManager. Failures pass their error text
 * straight through, and selection changes are only logged in debug mode.
 */
using UnityEngine;

namespace SIS {
	public class IAPListener : MonoBehaviour {

		/// <summary>
		/// The events are static, so they hold these handlers regardless of this object's state.
		/// Subscribing here and removing the same four handlers in OnDisable keeps the pairs
		/// balanced, so re-enabling never adds duplicate calls.
		/// </summary>
		private void OnEnable() {
			IAPManager.purchaseSucceededEvent += HandleSuccessfulPurchase;
			IAPManager.purchaseFailedEvent += HandleFailedPurchase;
			ShopManager.itemSelectedEvent += HandleSelectedItem;
			ShopManager.itemDeselectedEvent += HandleDeselectedItem;
		}

		private void OnDisable() {
			IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
			IAPManager.purchaseFailedEvent -= HandleFailedPurchase;
			ShopManager.itemSelectedEvent -= HandleSelectedItem;
			ShopManager.itemDeselectedEvent -= HandleDeselectedItem;
		}

		public void HandleSuccessfulPurchase(string id) {
			if ( IAPManager.isDebug ) {
				Debug.Log("IAPListener reports: HandleSuccessfulPurchase: " + id);
			}

			// The match is exact and case-sensitive, and any id not listed here shows no message
			// at all.
			switch ( id ) {
			case ("HockeyPuck"):
				ShowMessage("Hockey Puck unlocked!");
				break;
			case ("OneBall"):
				ShowMessage("One-ball unlocked!");
				break;
			case ("EightBall"):
				ShowMessage("Eight-ball unlocked!");
				break;
			case ("SushiSake"):
				ShowMessage("Sushi Sake unlocked!");
				break;
			case ("SushiEbi"):
				ShowMessage("Sushi Ebi unlocked!");
				break;
			case ("TronBall"):
				ShowMessage("Tron Ball unlocked!");
				break;
			case ("CueBall"):
				ShowMessage("Cue Ball unlocked!");
				break;
			case ("BeachBall"):
				ShowMessage("Beach Ball unlocked!");
				break;
			case ("VolleyBall"):
				ShowMessage("VolleyBall unlocked!");
				break;
			case ("TennisBall"):
				ShowMessage("Tennis Ball unlocked!");
				break;
			case ("Poop"):
				ShowMessage("Poop unlocked!");
				break;
			case ("Skull"):
				ShowMessage("Skull unlocked!");
				break;
			case ("OctoBall"):
				ShowMessage("Octopus unlocked!");
				break;
			case ("GlidingPenguin"):
				ShowMessage("GlidingPenguin unlocked!");
				break;
			case ("SoccerBall"):
				ShowMessage("SoccerBall unlocked!");
				break;
			case ("PirateShip"):
				ShowMessage("PirateShip unlocked!");
				break;
			case ("restore"):
				ShowMessage("Restored transactions!");
				break;
			
			
			// This id reports disabled ads rather than an unlocked item.
			case ("GoldenPutter"):
				ShowMessage("Ads disabled!");
				break;


			case ("HobbyFrog"):
				ShowMessage("Hobby Frog unlocked!");
				break;
			case ("HobbyBear"):
				ShowMessage("Hobby Bear unlocked!");
				break;
			case ("HobbyPig"):
				ShowMessage("Hobby Pig unlocked!");
				break;


			case ("HockeyStick"):
				ShowMessage("Hockey Stick unlocked!");
				break;
			case ("Plunger"):
				ShowMessage("Plunger unlocked!");
				break;
			case ("PoolCue"):
				ShowMessage("Pool Cue unlocked!");
				break;
			case ("Glove"):
				ShowMessage("Glove unlocked!");
				break;
			case ("Mallet"):
				ShowMessage("Mallet unlocked!");
				break;
			case ("ToyHammer"):
				ShowMessage("Toy Hammer unlocked!");
				break;
			}
		}

		/// <summary>
		/// The message is dropped silently when GetInstance yields no live ShopManager, since Unity
		/// objects convert to false once missing or destroyed.
		/// </summary>
		private void ShowMessage(string text) {
			if ( ShopManager.GetInstance() ) {
				ShopManager.ShowMessage(text);
			}
		}


		/// <summary>
		/// The error string is shown unchanged, under the same guard as ShowMessage.
		/// </summary>
		private void HandleFailedPurchase(string error) {
			if ( ShopManager.GetInstance() ) {
				ShopManager.ShowMessage(error);
			}
		}

		private void HandleSelectedItem(string id) {
			if ( IAPManager.isDebug ) {
				Debug.Log("Selected: " + id);
			}
		}

		private void HandleDeselectedItem(string id) {
			if ( IAPManager.isDebug ) {
				Debug.Log("Deselected: " + id);
			}
		}

		/// <summary>
		/// Deactivating the GameObject triggers OnDisable, which unsubscribes all four handlers.
		/// </summary>
		private void TurnOff() {
			gameObject.SetActive(false);
		}

	}
}
