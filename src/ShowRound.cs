/*
 * Shows a blinking "Round N" banner for a fixed lifetime while the game is held in a stopped
 * state, then destroys itself and resumes play. Start sets the stop state and restores the time
 * scale, Update counts the lifetime down, and OnGUI draws the banner.
 */
using UnityEngine;

public class ShowRound : MonoBehaviour
{
    public GUISkin m_RoundSkin;

    public float m_liveTime = 3f;

    void Awake () 
    {

    }

    // Use this for initialization
    void Start ()
    {
        GameManager.gameState = GameState.GAMEONSTOP;
        // A time scale of zero would make deltaTime zero, so the countdown would never end.
        if (Time.timeScale == 0f)
        {
            Time.timeScale = 1f;
        }
    }

    void Update()
    {
        m_liveTime -= Time.deltaTime;

        if(m_liveTime <= 0f)
        {
            Destroy(gameObject);
            GameManager.gameState = GameState.GAMEISRUNNING;
        }
    }

    void OnGUI()
    {
        // The banner shows for the first second of every two: Time.time 4.7 gives 0.7 and shows,
        // 3.4 gives 1.4 and hides.
        if(Time.time % 2f < 1f)
        {
            GUI.skin = m_RoundSkin;

            GUI.skin.label.alignment = TextAnchor.MiddleCenter;

            GUI.skin.label.fontSize = (int)(72f * GameManager.scaleX);

            // crazyCount counts from zero, so a count of 0 shows "Round 1".
            GUI.Label(new Rect((Screen.width - 600f * GameManager.scaleX) / 2f, (Screen.height - 100f * GameManager.scaleY) / 2f, 600f * GameManager.scaleX, 100f * GameManager.scaleY), "Round " + (GameManager.crazyCount + 1));
        }
    }
}
