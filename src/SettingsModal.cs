/*
 * Settings dialog with two sliders for effects and music volume. Start seeds them from
 * SoundManager's current maximum volumes, and the change handlers pass new values back to
 * SoundManager.
 */
using UnityEngine;
using UnityEngine.UI;



	public class SettingsModal : Modal {

		public Slider effectsSlider;
		public Slider musicSlider;
	

		// Update is called once per frame
		public override void Update () {
			base.Update ();
		}

		void Start() {
			effectsSlider.value = SoundManager.instance.maxEffectsVolume;
			musicSlider.value = SoundManager.instance.maxMusicVolume;
		}
		public void OnEffectsVolumeChanged(float newValue)
		{
			SoundManager.instance.AdjustEffectsVolume (newValue);
		
		}

		public void OnMusicVolumeChanged(float newValue)
		{
		SoundManager.instance.AdjustMusicVolume (newValue);

		}
		/// <summary>
		/// Stops play mode and brings the planet screen back with a rocket effect whose particles
		/// stop after 2 s. It then hides the empty screen and closes the dialog.
		/// </summary>
		public void BackToMainMenuButton ()
		{
			PuttPuttWorld.Instance.worldRotater.PlayFalse ();

        UIMain.Instance.TweenInPlanetScreen ();
        UIMain.Instance.planetSelectScreen.GetComponent<PlanetSelectScreen>().RunRocketEffect(true);

        UIMain.Instance.emptyScreen.gameObject.SetActive (false);
			Close ();
		}
			
			
	}
