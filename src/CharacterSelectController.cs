/*
 * Runs a three-car carousel. The arrow handlers step currentCarNo between 0 and 2, slide the
 * outgoing car off-screen and the incoming car to local x 0 with LeanTween, and show or hide the
 * arrows at the ends. The next button then calls SelectCar, which skins the shared material with
 * the chosen car's texture and switches GameManager to GAME_PLAY.
 */
using UnityEngine;

public class CharacterSelectController : MonoBehaviour
{
    public bool IsDebug;
    /// <summary>
    /// Index of the car on screen, from 0 to 2; it also indexes textures, so textures needs three
    /// entries.
    /// </summary>
    private int currentCarNo = 0;
    public GameObject Car1, Car2, Car3;
    public GameObject rigthArrowButton, leftArrowButton;
    public Material mainMat;

    public Texture[] textures;
    
    public CharacterSelectController()
    {
    }

    // Use this for initialization
    void Start()
    {
        currentCarNo = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnLeftArrowButtonClicked()
    {
        SoundManager.PlaySFX("Click", false);

        // The left arrow moves forward. At car 0, car 0 slides to x -3000 while car 1 comes to 0,
        // and the next step works the same way. At car 2 no case matches, so the click only plays
        // its sound; the arrow is hidden there anyway.
        switch (currentCarNo)
        {
            case 0:
                currentCarNo = 1;
                SoundManager.PlaySFX("Slide", false);
                TweenMove(Car1, -3000);
                TweenMove(Car2, 0);
                rigthArrowButton.SetActive(true);
                break;

            case 1:
                currentCarNo = 2;
                SoundManager.PlaySFX("Slide", false);
                TweenMove(Car2, -3000);
                TweenMove(Car3, 0);
                leftArrowButton.SetActive(false);
                break;
        }
    }

    public void OnRightArrowButtonClicked()
    {
        SoundManager.PlaySFX("Click", false);

        // Mirrors the left arrow: the current car slides to x +3000 and the previous one returns
        // to 0. At car 0 no case matches, so nothing moves.
        switch (currentCarNo)
        {
            case 2:
                currentCarNo = 1;
                TweenMove(Car3, 3000);
                TweenMove(Car2, 0);
                SoundManager.PlaySFX("Slide", false);
                leftArrowButton.SetActive(true);
                break;
            case 1:
                currentCarNo = 0;
                SoundManager.PlaySFX("Slide", false);
                TweenMove(Car2, 3000);
                TweenMove(Car1, 0);
                rigthArrowButton.SetActive(false);
                break;
        }
    }

    public void OnNextButtonClicked()
    {
        SoundManager.PlaySFX("Click", false);

        SelectCar();
    }

    private void TweenMove(GameObject panel, float value)
    {
        // Moves only local x, over 0.6 seconds at constant speed.
        LeanTween.moveLocalX(panel, value, 0.6f).setEase(LeanTweenType.linear);
    }

    public void OnHomeButtonClicked()
    {
        SoundManager.PlaySFX("Click", false);

        GameManager.Instance.ChangeState(GameManager.State.MAIN_MENU);
    }

    public void SelectCar()
    {
       
            // In debug mode the current index goes to StartGame, with no purchase check and no
            // texture change. Otherwise StartGame always gets 1, and the car choice shows only
            // through mainMat's texture.
            if (IsDebug)
            {
                LevelManager.Instance.StartGame(currentCarNo);
                GameManager.Instance.ChangeState(GameManager.State.GAME_PLAY);
            }
            else
            {
                if (currentCarNo == 0)
                {
                    mainMat.SetTexture("_MainTex", textures[currentCarNo]);
                    LevelManager.Instance.StartGame(1);
                    GameManager.Instance.ChangeState(GameManager.State.GAME_PLAY);
                }
                else if (currentCarNo == 1)
                {
                    // Cars 1 and 2 only start a run when their purchase flag is 1. Otherwise the
                    // button click has no effect.
                    if (GameManager.Instance.IsCar1Purchased == 1)
                    {
                        mainMat.SetTexture("_MainTex", textures[currentCarNo]);
                        LevelManager.Instance.StartGame(1);
                        GameManager.Instance.ChangeState(GameManager.State.GAME_PLAY);
                    }

                }
                else if (currentCarNo == 2)
                {
                    if (GameManager.Instance.IsCar2Purchased == 1)
                    {
                        mainMat.SetTexture("_MainTex", textures[currentCarNo]);
                        LevelManager.Instance.StartGame(1);
                        GameManager.Instance.ChangeState(GameManager.State.GAME_PLAY);
                    }
                }

            }
        
    }


}
