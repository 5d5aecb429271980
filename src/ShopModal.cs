/*
 * Shop modal. Show turns on the shop camera and canvas and scrolls both carousels to the items to
 * highlight; OnDisable saves game data and turns them off again. CloseShop brings back the screen
 * the shop was opened from. When the shop was opened through shopAd, CloseShop clears that flag
 * and resumes endless mode, play, or the planet screen. Start marks the equipped club and ball as
 * selected.
 */
using UnityEngine;
using MagneticScrollView;
using UnityEngine.UI;
using CustomExtensions;
using SIS;

public class ShopModal : Modal {

    public Camera shopCamera;
    public Canvas shopCanvas;
    public int index = 0;

    public MagneticScrollRect magneticScrollRectClubs, magneticScrollRectBalls;

    public override void Update()
    {
        base.Update();

    }

    public void CloseShop() {

        // A close request during the modal's tween is ignored so the close does not run twice.
        if(modalTween.IsTweening) {
            return;
        }
        Close();
        if (!UIMain.Instance.shopAd)
        {
            // activeScreen 0 reopens the planet select screen and 1 the confirm place screen;
            // other values reopen nothing here.
            if (UIMain.Instance.activeScreen == 0)
            {
                UIMain.Instance.planetSelectScreen.TweenIn();
            }
            else if (UIMain.Instance.activeScreen == 1)
            {
                UIMain.Instance.confirmPlaceScreen.TweenIn();
            }
        }

        

        // Runs on both paths, before the shopAd branch decides what to resume.
        PuttPuttWorld.Instance.CloseShopBackToState();

        if (UIMain.Instance.shopAd)
        {
            UIMain.Instance.shopAd = false;

            if (PuttPuttWorld.Instance.inEndlessMode)
            {
                UIMain.Instance.ClosedShop();

                EndlessModeManager.Instance.RestartEndless();

               
                
            }
            else if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.Playing)
            {
                PuttPuttWorld.Instance.TurnControllsOn();
            }
            else
            {
                UIMain.Instance.planetSelectScreen.TweenIn();
            }
        }
    }
    public override void Show () {
        shopCamera.enabled = true;
        shopCanvas.enabled = true;
        gameObject.SetActive(true);
        base.Show();
        MoveToSelected();

    }

    void Start() {
        ShopManager.GetIAPItem(PuttPuttWorld.Instance.CurrentPlayersData.CurrentClub).IsSelected(true);
        ShopManager.GetIAPItem(PuttPuttWorld.Instance.CurrentPlayersData.CurrentBall).IsSelected(true);
    }

    void OnDisable() {
        PuttPuttWorld.Instance.SaveGameData();
        shopCamera.enabled = false;
        shopCanvas.enabled = false;
    }

    void MoveToSelected() {
        // Both carousels jump without animation to the equipped items' indexInRect.
        if (!UIMain.Instance.shopAd)
        {
            string club = PuttPuttWorld.Instance.CurrentPlayersData.CurrentClub;
            string ball = PuttPuttWorld.Instance.CurrentPlayersData.CurrentBall;
						Debug.Log (club + " + " + ball);
            int indexBall = ShopManager.GetIAPItem(ball).indexInRect;
            int indexClub = ShopManager.GetIAPItem(club).indexInRect;
						Debug.Log (indexBall + " + " + indexClub);
            magneticScrollRectBalls.InstantScrollTo(indexBall);
            magneticScrollRectClubs.InstantScrollTo(indexClub);
        }
        else
        {
            // When opened through shopAd, the club carousel shows the "golden_putter_club" entry
            // instead of the equipped club.
            string club = "golden_putter_club";
            string ball = PuttPuttWorld.Instance.CurrentPlayersData.CurrentBall;
						Debug.Log (club + " + " + ball);
            int indexBall = ShopManager.GetIAPItem(ball).indexInRect;
            int indexClub = ShopManager.GetIAPItem(club).indexInRect;
						Debug.Log (indexBall + " + " + indexClub);
            magneticScrollRectBalls.InstantScrollTo(indexBall);
            magneticScrollRectClubs.InstantScrollTo(indexClub);

        }
    }
}
