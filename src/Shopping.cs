/*
 * Full-screen shop window where the player picks one of three hourglass packs and buys it through
 * the platform store. OnGUI opens a screen-sized window each frame, and shoppingWindow draws the
 * background and three selection buttons that share the toggle fields. The confirm button calls
 * purchaseProduct, which maps the chosen toggle to a product identifier and sends it to the iOS or
 * Android store kit. IOSIAPCallback takes the resulting message, credits and saves timers, then
 * resumes the game and destroys this object, as cancel also does.
 */
using UnityEngine;

public class Shopping : MonoBehaviour {

	public GUISkin	shoppingWindowSkin;
	public Texture	shoppingWindowBG;
	public Texture  shoppingWindowBG_en;
	/// <summary>
	/// Exactly one toggle is true at any time: the 50 pack starts selected and every button sets
	/// one true and clears the others, so purchaseProduct always finds a choice.
	/// </summary>
	private bool	toggle10 = false;
	private bool	toggle20 = false;
	private bool	toggle50 = true;

	void Awake() {
	}

	// Use this for initialization
	void Start () {
		gameObject.name = GameManager.gameName;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// 设置怎样绘制游戏对象GUI图形用户界面
	void OnGUI() {

		Rect mRect	= new Rect(0,0,Screen.width,Screen.height);

		mRect = GUI.Window(0, mRect, shoppingWindow, string.Empty);

	}

	// 窗口游戏内容
	void shoppingWindow(int windowID) {

		GUI.skin = shoppingWindowSkin;
		
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), GameManager.mobileLanguage=="zh"?this.shoppingWindowBG:this.shoppingWindowBG_en);

		// The selected pack is drawn with the clicked style, and clicking either style selects
		// that pack.
		if (toggle10) {
			// Width and height both scale by scaleY, so the button stays square whatever the
			// screen's aspect ratio.
			if (GUI.Button(new Rect(470 * GameManager.scaleX,315 * GameManager.scaleY,40 * GameManager.scaleY,40 * GameManager.scaleY),string.Empty,"buttonbuy_click")) {
				toggle10=true;
				toggle20=false;
				toggle50=false;
			}
		} else {
			if (GUI.Button(new Rect(470 * GameManager.scaleX,315 * GameManager.scaleY,40 * GameManager.scaleY,40 * GameManager.scaleY),string.Empty,"buttonbuy")) {
				toggle10=true;
				toggle20=false;
				toggle50=false;
			}
		}

		if (toggle20) {
			if (GUI.Button(new Rect(470 * GameManager.scaleX,383 * GameManager.scaleY,40 * GameManager.scaleY,40 * GameManager.scaleY),string.Empty,"buttonbuy_click")) {
				toggle10=false;
				toggle20=true;
				toggle50=false;
			}
		} else {
			if (GUI.Button(new Rect(470 * GameManager.scaleX,383 * GameManager.scaleY,40 * GameManager.scaleY,40 * GameManager.scaleY),string.Empty,"buttonbuy")) {
				toggle10=false;
				toggle20=true;
				toggle50=false;
			}
		}

		if (toggle50) {
			if (GUI.Button(new Rect(470 * GameManager.scaleX,452 * GameManager.scaleY,40 * GameManager.scaleY,40 * GameManager.scaleY),string.Empty,"buttonbuy_click")) {
				toggle10=false;
				toggle20=false;
				toggle50=true;
			}
		} else {
			if (GUI.Button(new Rect(470 * GameManager.scaleX,452 * GameManager.scaleY,40 * GameManager.scaleY,40 * GameManager.scaleY),string.Empty,"buttonbuy")) {
				toggle10=false;
				toggle20=false;
				toggle50=true;
			}
		}

		// Cancel resumes the game and destroys this object, which closes the shop.
		if (GUI.Button(new Rect(438 * GameManager.scaleX,510 * GameManager.scaleY,200 * GameManager.scaleX,70 * GameManager.scaleY),string.Empty,GameManager.mobileLanguage=="zh"?"cancel":"cancel_en")) {
			GameManager.gameContinue ();
			Destroy(gameObject);
		}

		if (GUI.Button(new Rect(641 * GameManager.scaleX,510 * GameManager.scaleY,200 * GameManager.scaleX,70 * GameManager.scaleY),string.Empty,GameManager.mobileLanguage=="zh"?"buttonok":"buttonok_en")) {
			purchaseProduct();
		}
		
		GUI.DragWindow(new Rect(0, 0, Screen.width, Screen.height));
		
	}

	// 产品购买
	void purchaseProduct() {
		string productIdentifier = string.Empty;

		// The 10 pack uses a different identifier on iPhone than on other platforms, and the
		// callback credits 10 timers for either one.
		if (toggle10) {
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				productIdentifier = "hourglass10";
			} else {
				productIdentifier = "hourglass01";
			}
		} else if (toggle20) {
			productIdentifier = "hourglass20";
		} else if (toggle50) {
			productIdentifier = "hourglass50";
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			UnityIOSKit.PurchaseItem(productIdentifier);
		} else {	//	谷歌商城
			UnityAndroidKit.PurchaseItem(productIdentifier);
		}
	}

	// 支付接口回调
	void IOSIAPCallback(string msg) {
		// isError stays true only for a recognized identifier, so it marks the success branch; for
		// example, hourglass20 adds 20 timers and saves the new total under myTimerCount.
		bool isError = true;
		int timerCount=0;
		if (msg.CompareTo("hourglass10") == 0) {
			timerCount = 10;
		} else if (msg.CompareTo("hourglass01") == 0) {
			timerCount = 10;
		} else if (msg.CompareTo("hourglass20") == 0) {
			timerCount = 20;
		} else if (msg.CompareTo("hourglass50") == 0) {
			timerCount = 50;
		} else {
			isError = false;
		}

		if (isError) {
			GameManager.myTimerCount += timerCount;
			PlayerPrefs.SetInt("myTimerCount",GameManager.myTimerCount);
			TalkingDataPlugin.TrackEvent("iap_ok");
		} else {
			// Any unrecognized message counts as a failure; only iPhone shows it to the player in
			// a warning box, and both platforms record it as an error event.
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				UnityIOSKit.ShowWarningBox("购买未能成功!",msg);
				TalkingDataPlugin.TrackEventWithLabel("iap_error", "ios iap_fialed code:"+ msg);
			} else {
				TalkingDataPlugin.TrackEventWithLabel("iap_error", "Android iap_fialed code:"+ msg);
			}
		}

		// The game resumes and the shop closes after success and after failure alike.
		GameManager.gameContinue ();
		Destroy(gameObject);
	}
}
