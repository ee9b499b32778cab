/*
 * Draws the full-screen pause overlay that GameManager.goPause spawns, with a background chosen by
 * mobileLanguage. The back-home button loads the start scene. Both continue buttons resume through
 * GameManager.gameContinue and then destroy the overlay.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
	public GUISkin pauseWindowSkin;
	public Texture pauseWindowBG;
	public Texture pauseWindowBG_en;
	
	void Start ()
	{
	}

	void Update ()
	{
	}
	
	void OnGUI()
	{
		Rect windowRect=new Rect(0, 0, Screen.width,Screen.height);
		windowRect = GUI.Window(0, windowRect, pauseWindow, string.Empty);
	     
	}
	
	void pauseWindow(int windowID)
	{	
		GUI.skin=pauseWindowSkin;
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), (GameManager.mobileLanguage=="zh")?pauseWindowBG:pauseWindowBG_en, ScaleMode.StretchToFill);
		GUI.skin.label.alignment=TextAnchor.UpperCenter;
		GUI.skin.label.fontSize=(int)(72*GameManager.scaleX);
		if (GUI.Button(new Rect(440*GameManager.scaleX, 410*GameManager.scaleY, 200*GameManager.scaleX, 70*GameManager.scaleY) ,string.Empty,(GameManager.mobileLanguage=="zh")?"backhome":"backhome_en")) {
			Application.LoadLevel("start");
		}
		if (GUI.Button(new Rect(640*GameManager.scaleX, 410*GameManager.scaleY, 200*GameManager.scaleX, 70*GameManager.scaleY) ,string.Empty,(GameManager.mobileLanguage=="zh")?"contiune":"contiune_en")) {
			// Restores gameState and Time.timeScale before the overlay removes itself.
			GameManager.gameContinue();
			Destroy (gameObject);
		}
		// A second, icon-only button at the lower left also resumes the game.
		if (GUI.Button(new Rect(40*GameManager.scaleX, 500*GameManager.scaleY, 120*GameManager.scaleY, 120*GameManager.scaleY) ,string.Empty,"buttonstart")) {
			GameManager.gameContinue();
			Destroy (gameObject);
		}
		GUI.DragWindow(new Rect(0, 0, Screen.width,Screen.height));
	}
}
