/*
 * Runs one play session from a single controller. Static fields hold the game state, score, speed
 * and timer count, so the player, particle and pause scripts can read and change them without a
 * reference. Each running frame, MyPlayer passes the seconds left to setTimeCount, which picks the
 * speed tier, ends a Limit round or starts the next Crazy round. gameContinue, gamePause, gameOver
 * and gamePass change gameState and Time.timeScale together. OnGUI draws the toolbar every frame
 * and draws the result window once a round ends.
 */
using UnityEngine;
using System;
using GooglePlayGames;

[AddComponentMenu("MyGame/GameManager")]
public class GameManager : MonoBehaviour
{
	public static int gameState=0;      //0=stop  1=started  2=pause  3=gameover
	
	public static float cameraAspect=(float)16/9;
	/// <summary>
	/// These are the ratios of the screen to the 1280x720 layout used for every GUI rect, so a
	/// 1920x1080 screen gives 1.5 for both. They are read once, when the class is first used.
	/// </summary>
	public static float scaleX = UnityEngine.Screen.width/ 1280f;//1280x720
	public static float scaleY = UnityEngine.Screen.height/ 720f;
	public Transform shopingWindow;
	public Transform pauseWindow;
	protected Transform m_transform;
	public static GameManager Instance;
	public static string mobileLanguage;
	
	public static int gameMode=0; //0=legend  1=crazy
	
	public class GameMode {
		public const int Limit	=  0;
		public const int Crazy	=  1;
	}
	
	void Awake ()
	{
		Instance = this;
		nguiCamera.aspect=cameraAspect;
		now_speed=m_speed;
		// The default of -1 marks a key that is absent, so the first launch grants 5 slow-down
		// timers and saves them.
		myTimerCount=PlayerPrefs.GetInt("myTimerCount", -1);
		if(myTimerCount==-1)
		{
			myTimerCount=5;
			PlayerPrefs.SetInt("myTimerCount", myTimerCount);
		}
		InMobiAndroid.initialize (inMobiAppid);
	}
	
	private static int timeCount;
	public static int m_score=0;
	public static float m_hiscore=0;
	protected MyPlayer m_player;
	
	private static bool WindowSwitch=false;
	
	public AudioClip m_musicClip;
	protected AudioSource m_Audio;
	
	public Camera nguiCamera;
	
	public GUISkin m_guiSkin;
	
	public GUISkin gameOverWindowSkin;
	public Texture gameOverWindowBG;
	public Texture gameOverWindowBG_en;
	public Texture centerCircleBG;
	
	private int mTotalRecket=0;
	private int mTotalPassRecket=0;
	
	public static bool isSlowIng=false;
	/// <summary>
	/// Holds the timeCount value at the moment the slow-down began. Because timeCount counts down,
	/// the difference grows as time passes.
	/// </summary>
	private int mSlowingStartTime=0;
	public float now_speed;
	private static float m_speed=10f;
	public static int myTimerCount=0;
	
	private static float circleWidth=446*scaleY;
	/// <summary>
	/// Counts the Crazy rounds completed, capped at 10. Each completed round adds 2 to the speed.
	/// </summary>
	public static int crazyCount=0;
	private static float crazyIniSpeed;
	public Transform roundTransform;
	
	/// <summary>
	/// Makes the result window report the score on its first draw only. gameOver clears it after
	/// uploading, and gamePass sets it.
	/// </summary>
	private static bool haveUpLoadScore=true;
	
	void Start()
	{
		name="valdaviocrazyhit_gamemanager";
		string partner;
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			partner="appstore";
		}
		else
		{
			partner="google";
		}
		TalkingDataPlugin.SessionStarted ("YOUR_TALKINGDATA_APP_ID", partner);
		m_transform=transform;
		var obj = GameObject.FindGameObjectWithTag("Player");
		if (obj != null)
		{
			m_player = obj.GetComponent<MyPlayer>();
		}
		m_Audio=audio;
		// Only Limit mode clears the score and starts at once. Crazy mode shows the round object
		// first.
		if(gameMode==GameMode.Limit)
		{
			m_score=0;
			gameContinue();
		}
		else
		{
			gotoShowRound();
		}
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			UnityIOSKit.showAdmob();
		}
		else
		{
			InMobiAndroid.createBanner(InMobiAdPosition.TopCenter, inMobiAppid, InMobiAdSize.PHONE_SMART_BANNER, 20);
		}
	}
	
	void OnDestroy ()
	{
		TalkingDataPlugin.SessionStoped ();
	}
	
	void gotoShowRound()
	{
		Vector3 pos=new Vector3(0,0,0);
		// crazyIniSpeed is set to 15 on every call, including the call that follows a finished
		// round.
		Instantiate(roundTransform,pos,Quaternion.LookRotation(pos));
		crazyIniSpeed=15;
	}
	
	void Update ()
	{
		if (!m_Audio.isPlaying) {
			m_Audio.clip = m_musicClip;
			m_Audio.Play ();
		}
		
		// Escape pauses a running game, and pressing it again while paused quits the app.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (Time.timeScale > 0 && gameState == GameState.GAMEISRUNNING) {
				goPause ();
			} else if (gameState == GameState.GAMEONPAUSE) {
				Application.Quit ();
			}
		}
	}

	
	void OnGUI()
	{
		GUI.DrawTexture (new Rect ((Screen.width - circleWidth) / 2, (Screen.height - circleWidth) / 2, circleWidth, circleWidth), centerCircleBG, ScaleMode.StretchToFill);
		GUI.skin=m_guiSkin;
		showToolBarButton();
		if(gameState==GameState.GAMEISOVER||gameState==GameState.GAMEISSUCCESS)
		{
			if(WindowSwitch==true)
			{
				Rect windowRect=new Rect(0, 0, Screen.width,Screen.height);
				GUI.skin=gameOverWindowSkin;
				windowRect = GUI.Window(0, windowRect, gameOverWindow, string.Empty);
			}
		}
	}
	
	void gameOverWindow(int windowID)
	{
		GUI.skin=gameOverWindowSkin;
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), (mobileLanguage=="zh")?gameOverWindowBG:gameOverWindowBG_en, ScaleMode.StretchToFill);
		GUI.skin.label.alignment=TextAnchor.UpperCenter;
		GUI.skin.label.fontSize=(int)(72*scaleX);
		GUI.Label (new Rect (620*scaleX, 358*scaleY, 200*scaleX, 100*scaleY), ""+m_score);
		// The flag is cleared before the upload, so later frames skip it and the score is sent
		// once per round.
		if(haveUpLoadScore)
		{
			haveUpLoadScore=false;
			upLoadScore();
		}
		if (GUI.Button(new Rect(440*scaleX, 510*scaleY, 200*scaleX, 70*scaleY) ,string.Empty,(mobileLanguage=="zh")?"rank":"rank_en")) {
			showLeaderboard();
		}
		if (GUI.Button(new Rect(640*scaleX, 510*scaleY, 200*scaleX, 70*scaleY) ,string.Empty,(mobileLanguage=="zh")?"trayagain":"trayagain_en")) {
			// Static fields survive the scene reload, so the window flag and the time scale are
			// reset here. The reload runs Start again, which restarts the round.
			WindowSwitch=false;
			Application.LoadLevel (Application.loadedLevelName);
			Time.timeScale = 1;
		}
		GUI.DragWindow(new Rect(0, 0, Screen.width,Screen.height));
		
	}
	
	void showTimer()
	{
		// Spends one stored timer and cuts the speed to a third, so 18 becomes 6. With no timers
		// left, the shop opens instead.
		if(myTimerCount>0)
		{
			myTimerCount--;
			PlayerPrefs.SetInt("myTimerCount", myTimerCount);
			mSlowingStartTime=timeCount;
			isSlowIng=true;
			now_speed=m_speed/3;
		}
		else
		{
			goShpoping ();
		}
	}
	
	public void goPause()
	{
		Time.timeScale = 0;
		gamePause ();
		Vector3 pos=new Vector3(0,0,0);
		GameObject.Instantiate (pauseWindow, m_transform.position, Quaternion.LookRotation (pos));
	}
	
	public void goShpoping()
	{
		// Only a running game is paused, so opening the shop from the pause or game-over state
		// keeps that state.
		if(gameState==GameState.GAMEISRUNNING)
		gamePause();
		Vector3 pos=new Vector3(0,0,0);
		GameObject.Instantiate (shopingWindow, m_transform.position, Quaternion.LookRotation (pos));
	}
	
	void showToolBarButton()
	{
		if (GUI.Button(new Rect(350*scaleX, 30*scaleY, 40*scaleY, 40*scaleY) ,string.Empty,"hiscoreicon")) {
			
		}
		if (GUI.Button(new Rect(506*scaleX, 30*scaleY, 40*scaleY, 40*scaleY) ,string.Empty,"clock")) {
		}
		if (isSlowIng==true) {
			if (GUI.Button(new Rect(660*scaleX, 20*scaleY, 60*scaleY, 60*scaleY) ,string.Empty,"timerslowing")) {
				
			}

			// Ends the slow-down once more than five counts have passed. A slow-down started at 40
			// ends when timeCount reaches 34.
			if(mSlowingStartTime-timeCount>5)
			{
				isSlowIng=false;
				now_speed=m_speed;
			}
		} else {
			if (GUI.Button(new Rect(1120*scaleX, 500*scaleY, 120*scaleY, 120*scaleY) ,string.Empty,"timer")) {
				showTimer();
			}
			if (GUI.Button(new Rect(660*scaleX, 20*scaleY, 60*scaleY, 60*scaleY) ,string.Empty,"timer")) {
				showTimer();
			}
		}
		if (gameState == GameState.GAMEISRUNNING) {
			if (GUI.Button(new Rect(875*scaleX, 20*scaleY, 60*scaleY, 60*scaleY) ,string.Empty,"buttonpause")) {
				goPause();
			}
		}
		else if (GUI.Button(new Rect(875*scaleX, 20*scaleY, 60*scaleY, 60*scaleY) ,string.Empty,"buttonstart")) {
			gameContinue();
		}
		
		GUI.color=Color.black;
		GUI.skin.label.alignment=TextAnchor.MiddleCenter;
		GUI.skin.label.fontSize=(int)(40*scaleX);
		GUI.Label (new Rect (555*scaleX, 30*scaleY, 60*scaleX, 40*scaleY), ""+timeCount);
		GUI.Label (new Rect (396*scaleX, 30*scaleY, 100*scaleX, 40*scaleY), ""+m_score);
		if(isSlowIng)
		{
			GUI.Label (new Rect (740*scaleX, 30*scaleY, 100*scaleX, 40*scaleY), "X"+myTimerCount);
		}
		else
		{
			GUI.Label (new Rect (740*scaleX, 30*scaleY, 100*scaleX, 40*scaleY), "X"+myTimerCount);
		}
	}
	
	/// <summary>
	/// gameState and Time.timeScale always change together, and MyPlayer stops moving whenever
	/// gameState is not running.
	/// </summary>
	public static void gameContinue()
	{
		gameState = GameState.GAMEISRUNNING;
		Time.timeScale = 1;
	}
	
	public static void gamePause()
	{
		gameState = GameState.GAMEONPAUSE;
		Time.timeScale = 0;
	}
	
	public static void gameOver()
	{
		gameState = GameState.GAMEISOVER;
		Time.timeScale = 0;
		isSlowIng = false;
		WindowSwitch=true;
		// Clearing the flag before uploading stops the result window from uploading the score a
		// second time.
		haveUpLoadScore=false;
		upLoadScore();
		// A score of 200 or more triggers a rating prompt. On Android this happens only while
		// RateStatu is 0, which RateAppCallback sets to 1 on an "ok" reply.
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			UnityIOSKit.removeAdmob();
			if(m_score>=200)
			UnityIOSKit.rateGame("YOUR_APP_STORE_ID");
		}
		else
		{
			InMobiAndroid.destroyBanner();
			if((m_score>=200)&&(PlayerPrefs.GetInt("RateStatu",0)==0))
			UnityAndroidKit.RateApp ();
		}
	}
	
	public static void gamePass()
	{
		gameState = GameState.GAMEISSUCCESS;
		Time.timeScale = 0;
		isSlowIng = false;
		WindowSwitch=true;
		haveUpLoadScore=true;
	}
	
	void upLoadAchievement()
	{
	}
	
	public static void gameStop()
	{
		gameState = GameState.GAMEONSTOP;
	}
	
	public void setTimeCount(int tValue)
	{
		// timeCount follows the clock only while the game runs, but the checks below run in any
		// state.
		if(gameState==GameState.GAMEISRUNNING)
		{
			timeCount=tValue;
		}
		// A value of zero or less ends the countdown. Limit mode wins the round, while Crazy mode
		// adds 100 points, raises crazyCount and shows the next round.
		if(tValue<=0)
		{
			if(gameMode==GameMode.Limit)
			{
				gamePass();
			}
			else
			{
				if(crazyCount<10)
				{
					crazyCount++;
				}
				AddScore(100);
				
				isSlowIng=false;
				crazyIniSpeed=m_speed;
				gotoShowRound();
			}
		}
		
		// Limit speed rises by 2 for every 10 seconds that pass, so 35 seconds left gives 14 and
		// fewer than 10 gives 20.
		if(gameMode==GameMode.Limit)
		{
			if(tValue>=50)
			{
				m_speed=10;
			}
			if(tValue>=40&&tValue<50)
			{
				m_speed=12;
			}
			if(tValue>=30&&tValue<40)
			{
				m_speed=14;
			}
			if(tValue>=20&&tValue<30)
			{
				m_speed=16;
			}
			if(tValue>=10&&tValue<20)
			{
				m_speed=18;
			}
			if(tValue<10)
			{
				m_speed=20;
			}
		}
		else if(gameMode==GameMode.Crazy)
		{
			// Crazy speed is 15 plus 2 per completed round, with 5 more below 20 seconds and 10
			// more below 10. With crazyCount 2 and 15 seconds left, this gives 24.
			if(tValue>=20)
			{
				m_speed=crazyIniSpeed+crazyCount*2;
			}
			if(tValue>=10&&tValue<20)
			{
				m_speed=crazyIniSpeed+5+crazyCount*2;
			}
			if(tValue<10)
			{
				m_speed=crazyIniSpeed+10+crazyCount*2;
			}
		}
		now_speed=isSlowIng?m_speed/3:m_speed;
	}
	
	public void AddScore(int point)
	{
		// Points count only while running, and m_hiscore keeps the highest score reached.
		if (gameState == GameState.GAMEISRUNNING) {
			m_score += point;
			if(m_hiscore<m_score)
			{
				m_hiscore=m_score;
			}
		}


	}
	
	public void addOneRocket()
	{
		mTotalRecket+=1;
	}
	
	public void addOnePassRocket()
	{
		mTotalPassRecket+=1;
	}
	
	public static string gameName="valdaviocrazyhit";
	//leaderboard ids
	private static string mLeaderboardId="YOUR_LEADERBOARD_ID";
	
	void showLeaderboard()
	{
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			UnityIOSKit.ShowLeaderboard("point_rank");
		}
		else if(Social.localUser.authenticated)
		{
			((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(mLeaderboardId);
		}
	}
	
	private string inMobiAppid = "YOUR_INMOBI_APP_ID";
	
	private static void upLoadScore()
	{
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			UnityIOSKit.ReportScore("point_rank", m_score);
		}
		else if(Social.localUser.authenticated)
		{	
			Social.ReportScore(m_score, mLeaderboardId, (bool success) => {
				if (success) {
					
				}
			});
		}
	}
	
	static System.Action <bool> bl;
	void RateAppCallback (string msg)
	{
		if(msg.CompareTo("ok")==0)
		PlayerPrefs.SetInt("RateStatu",1);
	}
}
