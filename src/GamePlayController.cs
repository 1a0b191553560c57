/*
 * Each frame, copies level state onto the HUD: a fuel gauge sized from the level's timer and a
 * score label showing the coin count. The button handlers pass input on to the current player's
 * fire flag, the pause panel and a direction flag.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour {
	public UISprite fuel;
	public UILabel labelScore;
	public bool isForward = true;
	
	// Use this for initialization
	void Start() {
	}
	
	void Update() {
		// Once the timer reaches zero the gauge stops updating and keeps its last fill.
		if(LevelManager.Instance.checktime>0){
		fuel.fillAmount = LevelManager.Instance.checktime/30;
		}
		labelScore.text = LevelManager.Instance.coin_count.ToString();
	}
	
	public void OnGoButton() {
		// The cast throws if the active state entry is not a GamePlay.
		GamePlay gamePlayObject =  ( GamePlay )GameManager.Instance.gameState[(int)GameManager.Instance.activeState ];
		gamePlayObject.ShowGamePlay();
	}
	
	public void OnPauseButton() {
		GameObject pauseButton = GameObject.Find("PauseButton");
		pauseButton.SetActive(false);
		
		// The pause button stays hidden even when no panel is registered.
		if( GameManager.Instance.UIPanels.ContainsKey("PausePanel") ) {
			GameObject pausePanel = (GameObject)GameManager.Instance.UIPanels["PausePanel"];
			pausePanel.SetActive(true);
			pausePanel.BroadcastMessage( "ShowPause" );
		}
		
		if( AdsManager.Instance != null ) {
		}
	}
	
	public void GunButtonPress() {
		LevelManager.Instance.currentplayer.isFire=true;
	}
	public void GunButtonReleased() {
		LevelManager.Instance.currentplayer.isFire=false;
	}
	
	public void BrakePressed() {
	}
	public void BrakeReleased() {
	}
	public void DriveButtonClicked() {
		isForward = false;
	}
	public void ReverseButtonCLicked() {
		isForward = true;
	}
}
