/*
 * Start menu. On Awake it sets up the native kit for the running platform and stores the device
 * language. That language then picks the background texture and the button styles. The limit and
 * crazy buttons set the game mode and then load level1. The shop button spawns the shop window
 * prefab at this object's position. On iOS it also schedules a local notification whose text is
 * picked by language.
 */
using UnityEngine;

public class Weclcome : MonoBehaviour
{
    public Transform shopingWindow;	
    protected Transform m_transform;
    public GUISkin m_guiSkin;
    public Texture startWindowBG;
    public Texture startWindowBG_en;

	// Use this for initialization
	void Awake()
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            UnityAndroidKit.Init();
            GameManager.mobileLanguage = UnityAndroidKit.getLanguage();
        }
        else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            UnityIOSKit.Init();
            GameManager.mobileLanguage = UnityIOSKit.getLocalLanguages();
            
            string m_notify =  string.Empty;
            // CompareTo returns 0 only for an exact "zh". Any other code, such as "en", gets the
            // English text.
            if(GameManager.mobileLanguage.CompareTo("zh") == 0)
            {
                m_notify = "大家都不行了，就靠你了，快来吧！";                
            }
            else
            {
                m_notify = "hi, come on ! let us overcome it!";
            }
            UnityIOSKit.fireLocalNotify(m_notify,1,20);
        }

        // The camera takes its aspect from GameManager, so this scene's view matches the shared
        // setting.
        camera.aspect = GameManager.cameraAspect;
	}

	// Use this for initialization
	void Start ()
    {
        // goShpoping relies on this cached transform, so the shop can only open after Start has
        // run.
        m_transform = transform;
    }

	// Update is called once per frame
	void Update ()
    {	
	}
	
	void OnGUI()
	{
        // The texture fills the whole screen. "zh" picks startWindowBG, and any other language,
        // null included, picks the English one.
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), GameManager.mobileLanguage=="zh" ? startWindowBG : startWindowBG_en);	

        // Buttons are laid out in design coordinates scaled by scaleX and scaleY. For example,
        // with scaleX 0.5 the first button sits at x 88 and is 95 wide. Each style name has a
        // Chinese and an "_en" form.
        GUI.skin = m_guiSkin;
        /*判断“玩家限制时间”按钮是否按下*/
		if(GUI.Button(new Rect(176 * GameManager.scaleX, 526 * GameManager.scaleY, 190 * GameManager.scaleX, 46 * GameManager.scaleY), string.Empty, GameManager.mobileLanguage == "zh" ?"limitmode" : "limitmode_en"))
		{
            GameManager.gameMode = GameManager.GameMode.Limit;
			// The mode is set before the load, so it is already in place when level1 starts.
			Application.LoadLevel("level1");	
		}

        /*判断“疯狂模式”按钮是否按下*/
        if (GUI.Button(new Rect(545 * GameManager.scaleX, 526 * GameManager.scaleY, 190 * GameManager.scaleX, 46 * GameManager.scaleY), string.Empty, GameManager.mobileLanguage == "zh" ?"crazymode" : "crazymode_en"))
        {
            GameManager.gameMode = GameManager.GameMode.Crazy;
            Application.LoadLevel("level1");
        }

        /*判断“商店”按钮是否按下*/
        if (GUI.Button(new Rect(914 * GameManager.scaleX, 526 * GameManager.scaleY, 190 * GameManager.scaleX, 46 * GameManager.scaleY), string.Empty, GameManager.mobileLanguage == "zh" ?"shopping" : "shopping_en"))
        {
			goShpoping();			
        }
	}

    /*显示商店窗口*/
    public void goShpoping()
	{
		Vector3 angle = new Vector3 (0, 0, 0);
        // Each press makes another copy of the shop window.
        Instantiate(shopingWindow, m_transform.position, Quaternion.LookRotation(angle));
	}
}
