/*
 * Shows the retry panel when PuttControls raises OutOfLivesEvent and the end-of-hole panel when
 * HoleTrigger raises EndHole. It subscribes in Awake and unsubscribes in OnDestroy. The Retry,
 * AddHeart and Home handlers first raise static events for other listeners and then close panels.
 * Retry also turns the world's controls back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class PuttPuttUI : MonoBehaviour {

	private static PuttPuttUI s_instance;
	public static PuttPuttUI Instance { get {return s_instance; } }

    public delegate void RetryDelegate();

    public static event RetryDelegate R_Retry;

    public static event RetryDelegate R_AddHeart;

	public static event RetryDelegate R_Home;

	[Header("")]

	[Tooltip("")]
	public GameObject RetryPanel;

	[Header("")]

	[Tooltip("")]
	public GameObject EndHolePanel;

    public GameObject[] planetButtons;
    
    void Awake()
	{
		// Instance returns whichever object ran Awake last, and null before any has.
		s_instance = this;

		PuttControls.OutOfLivesEvent += OpenRetry;

		HoleTrigger.EndHole += OpenEndHole;
	}

	void Start ()
    {
		
	}

	void Update () {

	}

    /// <summary>
    /// Only the first two entries are touched, so planetButtons needs at least two.
    /// </summary>
    public void PlanetButtonsOn()
    {
        planetButtons[0].SetActive(true);
        planetButtons[1].SetActive(true);
    }

    public void PlanetButtonsOff()
    {
        planetButtons[0].SetActive(false);
        planetButtons[1].SetActive(false);
    }

	public void Retry()
	{
        // The event is null when nothing has subscribed, so it is checked before raising.
        if (R_Retry != null)
            R_Retry();

		CloseRetry();
        CloseEndHole();

        PuttPuttWorld.Instance.TurnControllsOn();

    }

    public void AddHeart()
    {
        if (R_AddHeart != null)
            R_AddHeart();

        // Only the retry panel closes here; the end-of-hole panel keeps its state.
        CloseRetry();
    }

	public void Home()
	{
        if (R_Home != null)
            R_Home();

		CloseRetry();
		CloseEndHole();
	}

	public void OpenRetry()
	{
		RetryPanel.SetActive(true);
	}

	public void CloseRetry()
	{
		RetryPanel.SetActive(false);
	}	

	public void OpenEndHole()
	{
		EndHolePanel.SetActive(true);
	}

	public void CloseEndHole()
	{
		EndHolePanel.SetActive(false);
	}

	void OnDestroy()
	{
		PuttControls.OutOfLivesEvent -= OpenRetry;

		HoleTrigger.EndHole -= OpenEndHole;
	}
}
