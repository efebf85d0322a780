/*
 * Runs the game's on-screen interface: it turns taps into raycasts from a UI camera, switches the
 * menu, tutorial and scoreboard objects, and shows text chosen from the device's system language.
 * It listens to playerController's static score, coin and death events and keeps the current run's
 * score and coin count. On death it writes best score, total score, total coins, the remaining
 * distance and a play counter to PlayerPrefs. Restarting reloads the current scene, and the static
 * isRestartPressed flag carries a replay request across that reload so the new instance skips the
 * main menu. The distance countdown lives under "Distance": it starts at DISTANCE and becomes -1
 * once reached, which turns the countdown off for all later runs.
 */
using UnityEngine;
using System;

public class UIController : MonoBehaviour {
	/// <summary>
	/// Raised from OnEnable with null sender and args after a replay reload, and only if something
	/// has subscribed.
	/// </summary>
	public static EventHandler pressRestart;
	
	public TextMesh titleTextMesh;
	public TextMesh titleShadowTextMesh;
	public TextMesh tapToJumpTextMesh;
	public TextMesh scoreTextMesh;
	public TextMesh finalScoreTextMesh;
	public TextMesh BestScoreTextMesh;
	public TextMesh TotalScoreTextMesh;
	public TextMesh catchedCoinTextMesh;
	public TextMesh coinScoreTextMesh;

	public TextMesh scoreBoardTitleTextMesh;

	public TextMesh beforeDistanceTextMesh;
	public TextMesh afterDistanceTextMesh;
	public TextMesh remainingDistanceTextMesh;
	public TextMesh gameCenterLoginNotice;
	public TextMesh horizonMoveAbleWarningText;

	public GameObject newScoreObj;
	public GameObject ScoreBoard;
	public GameObject MainMenuContainer;
	public GameObject Tutorial;
	public GameObject horizonMoveAbleWarning;
	public GameObject ButtonsContainer;

	public GameObject HomeButton;
	public GameObject QuitButton;
	public GameObject ShareButton;
	public GameObject RateButton;
	public GameObject SoundButton;

	public GameObject txt_cn_gcLoginNotice;
	public GameObject txt_cn_sbTitle;
	public GameObject txt_cn_score;
	public GameObject txt_cn_bestScore;
	public GameObject txt_cn_totalScore;
	public GameObject txt_cn_DashUP;
	public GameObject txt_cn_tuto;
	public GameObject txt_cn_beforeDistance;
	public GameObject txt_cn_afterDistance;
	public GameObject txt_cn_horizonMoveAbleWarning;
	public GameObject txt_cn_complete;

	public GameObject txt_tw_gcLoginNotice;
	public GameObject txt_tw_sbTitle;
	public GameObject txt_tw_score;
	public GameObject txt_tw_bestScore;
	public GameObject txt_tw_totalScore;
	public GameObject txt_tw_DashUP;
	public GameObject txt_tw_tuto;
	public GameObject txt_tw_beforeDistance;
	public GameObject txt_tw_afterDistance;
	public GameObject txt_tw_horizonMoveAbleWarning;
	public GameObject txt_tw_complete;

	public Camera UICamera;
	public AdController AdCtrl;

	/// <summary>
	/// Static, so it survives Application.LoadLevel. The "Replay" tap sets it before reloading, and
	/// the next OnEnable reads it and clears it.
	/// </summary>
	public static bool isRestartPressed;

	/// <summary>
	/// Run-local values. They start at zero in each new instance, and each scene reload creates a
	/// new instance.
	/// </summary>
	private long inGameScore;
	private long catchedCoin;
	/// <summary>
	/// Set when the tutorial is shown. The next mouse-down while the player is idle starts play and
	/// clears it.
	/// </summary>
	private bool readyToPlay;

	/// <summary>
	/// Starting countdown value for the "Distance" preference, which is stored as a string and
	/// parsed with Convert.ToInt64.
	/// </summary>
	private static long DISTANCE = 384403;
	private static string URL_GooglePlay = "https://play.google.com/store/apps/details?id=com.bratedor.happyjump";

	private static string GAMETITLE;
	private static string GAMESUBTITLE;
	private static string TAPTOJUMP;
	
	private static string SCOREBOARD_TITLE;
	
	private static string SCOREBOARD_SCORE;
	
	private static string SCOREBOARD_BESTSCORE;
	
	private static string SCOREBOARD_TOTALSCORE;
	
	private static string MISSION_COMPLETE;

	private static string DISTANCE_TO_MOON;
	private static string USER_SYSTEM_LANGUAGE;
	private static string SHARE_MESSAGE;
	private static string HORIZON_MOVE_WORNING;

	/// <summary>
	/// Live countdown shown during a run. It is loaded from "Distance" in OnEnable and reduced by
	/// each score point and coin score.
	/// </summary>
	private long distanceBeforeGameOver;
	private RaycastHit hit;

	/// <summary>
	/// Writes 0 to the "Mode" preference every time this object awakes, including after each scene
	/// reload.
	/// </summary>
	void Awake() {
		PlayerPrefs.SetInt("Mode", 0);
	}


	/// <summary>
	/// setLocalizedStrings must run first, because the text assignments below read the static
	/// strings it fills.
	/// </summary>
	void OnEnable() {
		setLocalizedStrings();

		// These are static events, so OnDisable must remove the handlers. Otherwise the instance
		// destroyed by a scene reload would keep receiving them.
		playerController.IncreaseScore += OnScoreIncrease;
		playerController.CatchCoin += OnCatchCoin;
		playerController.PlayerDead += OnPlayerDead;

		MainMenuContainer.SetActive(true);
		HomeButton.SetActive(false);
		ShareButton.SetActive(false);
		ButtonsContainer.SetActive(true);
		newScoreObj.SetActive(false);
		ScoreBoard.SetActive(false);

		titleTextMesh.text = GAMESUBTITLE;
		titleShadowTextMesh.text = GAMESUBTITLE;
		tapToJumpTextMesh.text = TAPTOJUMP;
		scoreBoardTitleTextMesh.text = SCOREBOARD_TITLE;
		horizonMoveAbleWarningText.text = HORIZON_MOVE_WORNING;

		// The stored text is parsed directly, so a value that is not a whole number would throw
		// here. A value of -1 means the goal was reached, and the "before" distance is then not
		// shown.
		distanceBeforeGameOver = Convert.ToInt64(PlayerPrefs.GetString("Distance", "" + DISTANCE));
		if (distanceBeforeGameOver > 0) {
			setBeforeDistance(distanceBeforeGameOver);
		}

		// Replay path: skips the main menu and buttons and arms readyToPlay, so the next tap
		// starts the run at once.
		if (isRestartPressed) {
			MainMenuContainer.SetActive(false);
			HomeButton.SetActive(false);
			ShareButton.SetActive(false);			
			RateButton.SetActive(true);
			SoundButton.SetActive(true);
			ButtonsContainer.SetActive(false);
			isRestartPressed = false;
			readyToPlay = true;
			if (pressRestart != null)
				pressRestart(null, null);
		} else {
			// The normal path leaves the player idle behind the main menu until "Play" is tapped.
			playerController.currentState = playerController.playerStates.idle;
		}

		// Shows the saved coin total. The run's own coins are added on top of it in OnCatchCoin.
		long totalCoin = Convert.ToInt64(PlayerPrefs.GetString("TotalCoin", "0"));
		catchedCoinTextMesh.text = "" + totalCoin;
	}


	void Update() {
		// Starting play runs on mouse-down, and the other buttons on mouse-up. "Play" is checked
		// after the start test, so the tap that hits "Play" only arms readyToPlay, and the next
		// tap starts the run.
		if (Input.GetKeyDown (KeyCode.Mouse0)) {
			Ray ray = UICamera.ScreenPointToRay(Input.mousePosition);
			if (readyToPlay && playerController.currentState == playerController.playerStates.idle) {
				playerController.currentState = playerController.playerStates.alive;
				readyToPlay = false;
				iTween.ScaleTo(Tutorial, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));	
				iTween.FadeTo(Tutorial, iTween.Hash("alpha", 0, "time", 0.2f, "easetype", iTween.EaseType.linear));
			}
			// Buttons are found by collider name within 100 units of the UI camera, so renaming a
			// collider in the scene stops its case from matching.
			if(Physics.Raycast(ray, out hit, 100)) {
				switch(hit.collider.name) {
				case "Play" :
					MainMenuContainer.SetActive(false);
					ButtonsContainer.SetActive(false);
					Tutorial.SetActive(true);
					readyToPlay = true;
					SoundController.Static.PlayClickSound();
					break;
				}
			}
		}
			
		if (Input.GetKeyUp (KeyCode.Mouse0)) {
			Ray ray = UICamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 100)) {
				switch(hit.collider.name) {
				case "Home":
					restart();
					SoundController.Static.PlayClickSound();
					break;
				case "Replay":
					// The flag has to be set before restart(), because the reload creates the
					// instance whose OnEnable reads it.
					isRestartPressed = true;
					restart();
					playerController.currentState = playerController.playerStates.idle;
					SoundController.Static.PlayClickSound();
					break;
				case "Review" :
					Application.OpenURL(URL_GooglePlay);
					SoundController.Static.PlayClickSound();
					break;
				case "LeaderBoard" :
					SoundController.Static.PlayClickSound();
					break;
				case "Achievements" :
					SoundController.Static.PlayClickSound();
					break;
				case "Share" :
					Share();
					SoundController.Static.PlayClickSound();
					break;
				case "Facebook" :
					SoundController.Static.PlayClickSound();
					break;
				case "Twitter" :
					SoundController.Static.PlayClickSound();
					break;
				case "SoundSetting":
					SoundController.Static.toggleSoundSetting();
					SoundController.Static.PlayClickSound();
					break;
				case "Quit":
					Application.Quit();
					SoundController.Static.PlayClickSound();
					break;
				case "CrossyJump":
					Application.LoadLevel("CrossyJump");
					SoundController.Static.PlayClickSound();
					break;
				default :
					break;
				}
			}
		}

		// Escape quits from the idle state; in any other state it reloads the scene.
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(playerController.currentState == playerController.playerStates.idle){
				Application.Quit();
			}else{
				restart();
			}
		}
		// Runs every frame and mirrors playerController.isDispHorizonMoveWarning onto the warning
		// objects.
		ctrlHorizonMoveAbleWarning(playerController.isDispHorizonMoveWarning);
	}


	/// <summary>
	/// Reloads the active scene. All non-static state here resets, while static fields such as
	/// isRestartPressed keep their values.
	/// </summary>
	public void restart() {
		Application.LoadLevel(Application.loadedLevelName);
	}


	/// <summary>
	/// Each cleared bar adds 1 to the score and takes 1 km off the countdown. It also raises
	/// playerController.clearedBarCount, which OnPlayerDead sets back to 0.
	/// </summary>
	private void OnScoreIncrease(object obj, EventArgs args) {
		inGameScore++;
		scoreTextMesh.text = "" + inGameScore;
		// The stored value, not the live one, decides whether the countdown is still active. Once
		// it has been saved as -1, no run shows a remaining distance.
		long lDistance = Convert.ToInt64(PlayerPrefs.GetString("Distance", "" + DISTANCE));
		if (lDistance > 0) {
			distanceBeforeGameOver--;
			// The label stops changing once the live countdown drops below zero. For example, with
			// 3 km left and 5 bars cleared, it last shows 0 km.
			if (distanceBeforeGameOver >= 0) {
				remainingDistanceTextMesh.text = distanceBeforeGameOver.ToString("n0") + " Km";
			}
		}
		SoundController.Static.PlayScoreIncrease();
		playerController.clearedBarCount++;
	}


	/// <summary>
	/// A coin adds playerController._catchCoinScore both to the score and to the distance covered.
	/// </summary>
	private void OnCatchCoin(object obj, EventArgs args) {
		SoundController.Static.PlayCatchCoin();
		inGameScore += playerController._catchCoinScore;
		scoreTextMesh.text = "" + inGameScore;
		long lDistance = Convert.ToInt64(PlayerPrefs.GetString("Distance", "" + DISTANCE));
		if (lDistance > 0) {
			distanceBeforeGameOver -= playerController._catchCoinScore;
			if (distanceBeforeGameOver >= 0) {
				remainingDistanceTextMesh.text = distanceBeforeGameOver.ToString("n0") + " Km";
			}
		}
		// catchedCoin counts coins rather than points. The saved "TotalCoin" is only updated on
		// death, so the label adds this run's coins to it. For example, 40 saved plus 3 caught
		// shows 43.
		catchedCoin++;
		long totalCoin = Convert.ToInt64(PlayerPrefs.GetString("TotalCoin", "0"));
		catchedCoinTextMesh.text = "" + (totalCoin + catchedCoin);
		coinScoreTextMesh.text = "+" + playerController._catchCoinScore;
		// Hides the "+N" popup after half a second. A second coin within that time restarts the
		// half second.
		CancelInvoke("clearCatchCoinScore");
		// Invoke refers to the method by its name as a string, so renaming clearCatchCoinScore
		// would silently stop the popup from being cleared.
		Invoke("clearCatchCoinScore", 0.5f);
	}

	
	private void clearCatchCoinScore() {
		coinScoreTextMesh.text = "";
	}

	
	/// <summary>
	/// Shows the scoreboard and saves the run's results. The share message is also built here, and
	/// the Share button only becomes active here.
	/// </summary>
	private void OnPlayerDead(object obj, EventArgs args) {
		playerController.clearedBarCount = 0;
		
		// The board starts at zero scale and grows to full size over one second, after a 0.3
		// second delay.
		ScoreBoard.transform.localScale = Vector3.zero;
		ScoreBoard.SetActive(true);
		iTween.ScaleTo(ScoreBoard, iTween.Hash("scale", Vector3.one, "time", 1f, "easetype", iTween.EaseType.easeOutSine, "delay", 0.3f));
		
		RateButton.SetActive(false);
		SoundButton.SetActive(false);

		HomeButton.SetActive(true);
		ShareButton.SetActive(true);
		ButtonsContainer.SetActive(true);

		scoreTextMesh.GetComponent<Renderer>().enabled = false;

		// The best score is kept as a string. The "new score" marker appears only when the run is
		// strictly higher, so a tie does not show it.
		long bestScore = Convert.ToInt64(PlayerPrefs.GetString("BestScore", "0"));
		if (bestScore < inGameScore) {
			bestScore = inGameScore;
			PlayerPrefs.SetString("BestScore", "" + bestScore);
			newScoreObj.SetActive(true);
		}

		// The total score grows by every run's score.
		long totalScore = Convert.ToInt64(PlayerPrefs.GetString("TotalScore", "0")) + inGameScore;
		PlayerPrefs.SetString("TotalScore", "" + totalScore);

		setShareMessage();

		// Text anchors are centred only for languages other than Chinese.
		if(Application.systemLanguage != SystemLanguage.ChineseSimplified && Application.systemLanguage != SystemLanguage.ChineseTraditional)
		{
			finalScoreTextMesh.anchor = TextAnchor.MiddleCenter;
			BestScoreTextMesh.anchor = TextAnchor.MiddleCenter;
			TotalScoreTextMesh.anchor = TextAnchor.MiddleCenter;
		}

		finalScoreTextMesh.text = SCOREBOARD_SCORE + inGameScore.ToString ("n0") + " Km" ;
		BestScoreTextMesh.text = SCOREBOARD_BESTSCORE + bestScore.ToString ("n0") + " Km" ;
		TotalScoreTextMesh.text = SCOREBOARD_TOTALSCORE + totalScore.ToString ("n0") + " Km" ;
		remainingDistanceTextMesh.text = "";

		// Example: with 384403 stored and a score of 50, the value 384353 is saved and shown. With
		// 30 stored and a score of 45, the result is -15, the completion message shows, and
		// "Distance" becomes -1.
		long lDistance = Convert.ToInt64(PlayerPrefs.GetString("Distance", "" + DISTANCE));
		if (lDistance > 0) {
			lDistance -= inGameScore;
			if (lDistance <= 0) {
				dispMissionCompMsg();
				PlayerPrefs.SetString("Distance", "-1");
			} else {
				setAfterDistance(lDistance);
				PlayerPrefs.SetString("Distance", "" + lDistance);		
			}
		}

		// This is where the run's coins are added to the saved total.
		long totalCoin = Convert.ToInt64(PlayerPrefs.GetString("TotalCoin", "0")) + catchedCoin; 
		PlayerPrefs.SetString("TotalCoin", "" + totalCoin);
		
		// The counter climbs by one each death and goes back to 1 after it passes AdCtrl.dispCnt.
		// For example, with dispCnt 3 it runs 1, 2, 3, 1.
		int playCount = PlayerPrefs.GetInt("PlayCount", 0) + 1;
		if(playCount > AdCtrl.dispCnt){
			playCount = 1;
		}
		PlayerPrefs.SetInt("PlayCount", playCount);
		// The interstitial is requested 1.5 seconds after death.
		Invoke("showInterstitial", 1.5f);
	}

	private void showInterstitial() {
		AdCtrl.ShowInterstitial ();
	}


	void OnDisable() {
		playerController.IncreaseScore -= OnScoreIncrease;
		playerController.CatchCoin -= OnCatchCoin;
		playerController.PlayerDead -= OnPlayerDead;
	}

	
	/// <summary>
	/// Writes a screenshot file named "scshot.png".
	/// </summary>
	private void captureScreen() {
		Application.CaptureScreenshot("scshot.png");
	}


	/// <summary>
	/// Builds an Android plain-text SEND intent with GAMETITLE as the subject and SHARE_MESSAGE
	/// plus the store link as the text, then starts it from Unity's current activity. It relies on
	/// the Android Java bridge, and SHARE_MESSAGE must have been set by setShareMessage first.
	/// </summary>
	private void Share() {
		AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
		intent.Call<AndroidJavaObject>("setAction", "android.intent.action.SEND");

		intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.SUBJECT",GAMETITLE);
		intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.TEXT", SHARE_MESSAGE + "\n" +URL_GooglePlay);

		intent.Call<AndroidJavaObject>("setType", "text/plain");

		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intent);
		
		// Releases the Java references.
		intent.Dispose();
		currentActivity.Dispose();
		unity.Dispose();
	}


	/// <summary>
	/// For Simplified Chinese, these prebuilt objects are turned on alongside the text meshes.
	/// </summary>
	private void enableCnTextImage() {
		txt_cn_sbTitle.SetActive(true);
		txt_cn_score.SetActive(true);
		txt_cn_bestScore.SetActive(true);
		txt_cn_totalScore.SetActive(true);
		txt_cn_DashUP.SetActive(true);
		txt_cn_tuto.SetActive(true);
	}


	private void enableTwTextImage() {
		txt_tw_sbTitle.SetActive(true);
		txt_tw_score.SetActive(true);
		txt_tw_bestScore.SetActive(true);
		txt_tw_totalScore.SetActive(true);
		txt_tw_DashUP.SetActive(true);
		txt_tw_tuto.SetActive(true);
	}


	/// <summary>
	/// Shows the remaining distance from the last run on the main screen, with the Chinese label
	/// objects enabled when that language is active.
	/// </summary>
	private void setBeforeDistance(long lDistance) {
		if(Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			txt_cn_beforeDistance.SetActive(true);
		} else if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
			txt_tw_beforeDistance.SetActive(true);
		}
		beforeDistanceTextMesh.text = DISTANCE_TO_MOON+ lDistance.ToString("n0") + " Km";
	}

	
	/// <summary>
	/// Shows the new remaining distance on the scoreboard after a run that did not reach the goal.
	/// </summary>
	private void setAfterDistance(long lDistance) {
		if(Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			txt_cn_afterDistance.SetActive(true);
		} else if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
			txt_tw_afterDistance.SetActive(true);
		}
		afterDistanceTextMesh.text = DISTANCE_TO_MOON + lDistance.ToString("n0") + " Km";
	}


	/// <summary>
	/// The Chinese languages use prebuilt objects for the completion message, and every other
	/// language writes MISSION_COMPLETE into the after-distance text.
	/// </summary>
	private void dispMissionCompMsg() {
		if(Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			txt_cn_complete.SetActive(true);
		} else if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
			txt_tw_complete.SetActive(true);
		} else {
			afterDistanceTextMesh.text = MISSION_COMPLETE;
		}
	}


	/// <summary>
	/// Hides the login notice in whichever form the current language uses.
	/// </summary>
	private void disableGCLoginMessage() {
		if(Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			txt_cn_gcLoginNotice.SetActive(false);
		} else if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
			txt_tw_gcLoginNotice.SetActive(false);
		} else {
			gameCenterLoginNotice.text = "";
		}
	}


	/// <summary>
	/// When shown, the warning pulses between its current scale and 0.85 in a ping-pong loop
	/// lasting 0.8 seconds each way. When hidden, both Chinese variants are turned off no matter
	/// which language is active.
	/// </summary>
	private void ctrlHorizonMoveAbleWarning(bool isDisp) {
		if(isDisp) {
			horizonMoveAbleWarning.SetActive(true);
		
			if(Application.systemLanguage == SystemLanguage.ChineseSimplified) {
				txt_cn_horizonMoveAbleWarning.SetActive(true);
			} else if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
				txt_tw_horizonMoveAbleWarning.SetActive(true);
			}

			iTween.ScaleTo(horizonMoveAbleWarning, 
			               iTween.Hash("scale", new Vector3(0.85f, 0.85f, 1), "time", 0.8f, "easetype", iTween.EaseType.linear, 
			            			"looptype", iTween.LoopType.pingPong));
		} else {
			horizonMoveAbleWarning.SetActive(false);
			txt_tw_horizonMoveAbleWarning.SetActive(false);
			txt_cn_horizonMoveAbleWarning.SetActive(false);
		}
	}


	/// <summary>
	/// Fills the static display strings from Application.systemLanguage. The two Chinese branches
	/// also turn on their prebuilt text objects, and any language not listed falls through to the
	/// final else.
	/// </summary>
	private void setLocalizedStrings() {
		if(Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			GAMETITLE = "";
			GAMESUBTITLE = "";
			TAPTOJUMP = "";

			SCOREBOARD_TITLE = "";

			SCOREBOARD_SCORE = "";

			SCOREBOARD_BESTSCORE = "";

			SCOREBOARD_TOTALSCORE = ""; 

			MISSION_COMPLETE = "";
			DISTANCE_TO_MOON = "\n";
			HORIZON_MOVE_WORNING = "";
			enableCnTextImage();
		} else if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
			GAMETITLE = "";
			GAMESUBTITLE = "";
			TAPTOJUMP = "";
			
			SCOREBOARD_TITLE = "";
			
			SCOREBOARD_SCORE = "";
			
			SCOREBOARD_BESTSCORE = "";
			
			SCOREBOARD_TOTALSCORE = "";
			
			MISSION_COMPLETE = "";
			DISTANCE_TO_MOON = "\n";
			HORIZON_MOVE_WORNING = "";
			enableTwTextImage();
		} else if (Application.systemLanguage == SystemLanguage.Korean) {
			GAMETITLE = "해피 점프";
			GAMESUBTITLE = "대시 업 점프";
			TAPTOJUMP = "터치로 점프";

			SCOREBOARD_TITLE = "스코어";

			SCOREBOARD_SCORE = "스코어: ";

			SCOREBOARD_BESTSCORE = "베스트: ";

			SCOREBOARD_TOTALSCORE = "전체: "; 

			MISSION_COMPLETE = "축하!\n 달 착륙 성공 축하드립니다!";
			DISTANCE_TO_MOON = "현제 달까지의 거리\n";
			HORIZON_MOVE_WORNING = "잠시후 디바이스를 기울이면\n좌우 이동이 가능합니다.";
		} else if (Application.systemLanguage == SystemLanguage.Japanese) {
			GAMETITLE = "ハッピージャンプ";
			GAMESUBTITLE = "ダッシュアップ";
			TAPTOJUMP = "タップでジャンプ";
			
			SCOREBOARD_TITLE = "成績";
			
			SCOREBOARD_SCORE = "スコア: ";
			
			SCOREBOARD_BESTSCORE = "ベスト: ";
			
			SCOREBOARD_TOTALSCORE = "トータル: "; 
			
			MISSION_COMPLETE = "おめでとうございます！\n 月上陸の達成、おめでとうございます！";
			DISTANCE_TO_MOON = "只今お月さままでの距離\n";
			HORIZON_MOVE_WORNING = "あと少しで、横に傾けると\n横動きができるよ〜";
		} else if (Application.systemLanguage == SystemLanguage.German) {
			GAMETITLE = "Happy Jump";
			GAMESUBTITLE = "Dash Up";
			TAPTOJUMP = "Tippen zur Jump";
			
			SCOREBOARD_TITLE = "Ihre Punktzahl";
			
			SCOREBOARD_SCORE = "Punktzahl: ";
			
			SCOREBOARD_BESTSCORE = "Best: ";
			
			SCOREBOARD_TOTALSCORE = "Total: "; 
			
			MISSION_COMPLETE = "Herzlichen Glückwunsch!\nSie haben dieses Projekt abgeschlossen!";
			DISTANCE_TO_MOON = "Entfernung zum Mond\n";
			HORIZON_MOVE_WORNING = "A little later, can move\nhorizontally by tilting sideways!";
		} else if (Application.systemLanguage == SystemLanguage.Russian) {
			GAMETITLE = "Happy Jump";
			GAMESUBTITLE = "Даш до";
			TAPTOJUMP = "Tap To Jump";
			
			SCOREBOARD_TITLE = "Твой счет";
			
			SCOREBOARD_SCORE = "счет: ";
			
			SCOREBOARD_BESTSCORE = "Лучший: ";
			
			SCOREBOARD_TOTALSCORE = "Всего: "; 
			
			MISSION_COMPLETE = "Congratulations!\n You have completed this project!";
			DISTANCE_TO_MOON = "Расстояние до Луны\n";
			HORIZON_MOVE_WORNING = "Чуть позже, вы можете двигаться\nгоризонтально, наклоняя в сторону!";
		} else if (Application.systemLanguage == SystemLanguage.English) {
			GAMETITLE = "Happy Jump";
			GAMESUBTITLE = "Dash Up";
			TAPTOJUMP = "Tap To Jump";
			
			SCOREBOARD_TITLE = "Your Score";
			
			SCOREBOARD_SCORE = "Score: ";
			
			SCOREBOARD_BESTSCORE = "Best: ";
			
			SCOREBOARD_TOTALSCORE = "Total: "; 
			
			MISSION_COMPLETE = "Congratulations!\n You have completed this project!";
			DISTANCE_TO_MOON = "Distance to the Moon\n";
			HORIZON_MOVE_WORNING = "A little later, can move\nhorizontally by tilting sideways!";
		} else {
			GAMETITLE = "Happy Jump";
			GAMESUBTITLE = "Dash Up";
			TAPTOJUMP = "Tap To Jump";
			
			SCOREBOARD_TITLE = "Your Score";
			
			SCOREBOARD_SCORE = "Score: ";
			
			SCOREBOARD_BESTSCORE = "Best: ";
			
			SCOREBOARD_TOTALSCORE = "Total: "; 
			
			MISSION_COMPLETE = "Congratulations!\n You have completed this project!";
			DISTANCE_TO_MOON = "Distance to the Moon\n";
			HORIZON_MOVE_WORNING = "A little later, can move\nhorizontally by tilting sideways!";
		}
	}


	/// <summary>
	/// Builds the share text from the current inGameScore and the title strings, so it has to run
	/// after setLocalizedStrings and after the run's score is final.
	/// </summary>
	private void setShareMessage() {
		if (Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			SHARE_MESSAGE = "我在人气 Android 休闲游戏 #"+ GAMETITLE + "快乐的小精灵-Dash Up" + GAMESUBTITLE
				+ " 好不容易取得了 " + inGameScore.ToString ("n0") + " Km! 你敢来试一试吗？\n" ;
		} else if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
			SHARE_MESSAGE = "我在人氣 Android 休閑遊戲 #"+ GAMETITLE + "快樂的小精靈-Dash Up" + GAMESUBTITLE
				+ " 好不容易取得了 " + inGameScore.ToString ("n0") + " Km! 你敢來試一試嗎？\n";
		} else if (Application.systemLanguage == SystemLanguage.Korean) {
			SHARE_MESSAGE = "귀여운 옥토퍼스 레인저와 함께 떠나는 모험!\nAndroid 게임 #"+GAMETITLE+ "-"+ GAMESUBTITLE  + " 에서 "
				+ inGameScore.ToString ("n0") + " Km 달성했어요!\n";
		} else if (Application.systemLanguage == SystemLanguage.Japanese) {
			SHARE_MESSAGE = "激ムズ Android ゲーム【" + GAMETITLE + "-"+ GAMESUBTITLE + "】で " 
				+ inGameScore.ToString ("n0") + " Km 達成したよ~\n";
		} else if (Application.systemLanguage == SystemLanguage.German) {
			SHARE_MESSAGE = "OMG! I scored " + inGameScore.ToString ("n0") + " Km in the #"
				+ GAMETITLE+"-"+ GAMESUBTITLE + " game on Android.\n";
		} else if (Application.systemLanguage == SystemLanguage.Russian) {
			SHARE_MESSAGE = "OMG! I scored " + inGameScore.ToString ("n0") + " Km in the #"
				+ GAMETITLE+ "-"+ GAMESUBTITLE+ " game on Android.\n";
		} else if (Application.systemLanguage == SystemLanguage.English) {
			SHARE_MESSAGE = "OMG! I scored " + inGameScore.ToString ("n0") + " Km in the #"
				+ GAMETITLE+ "-"+ GAMESUBTITLE+ " game on Android.\n";
		} else {
			SHARE_MESSAGE = "OMG! I scored " + inGameScore.ToString ("n0") + " Km in the #"
				+ GAMETITLE+ "-"+ GAMESUBTITLE+ " game on Android.\n";
		}
	}
}
