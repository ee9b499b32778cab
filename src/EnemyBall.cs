/*
 * Fires m_ballrocket from this object's position each time a countdown runs out, while the game is
 * running. The interval is mFireTimer minus 0.1 per GameManager.crazyCount, tripled while
 * isSlowIng; e.g. 2.0 with crazyCount 5 gives 1.5, or 4.5 when slowed.
 */
using UnityEngine;

public class EnemyBall : MonoBehaviour {

	public float mFireTimer = 2.0f;
	public Transform m_ballrocket;


	private float mDFireTimer;
	private float nowFireTier;
	
	protected float tFireTimer;
	protected Transform m_player;
	protected Transform m_transform;

	void Awake () 
	{
		GameObject obj_player = GameObject.FindGameObjectWithTag("Player");
		m_player = obj_player.transform;
	}
	
	// Use this for initialization
	void Start () 
	{
		nowFireTier = mFireTimer;
		tFireTimer	= nowFireTier;
		
		m_transform = transform;
	}
	

	void Update () {
		mDFireTimer = mFireTimer - (GameManager.crazyCount * 0.1f);
		
		if(GameManager.isSlowIng){
			nowFireTier = mDFireTimer * 3;
		}
		else{
			nowFireTier = mDFireTimer;
		}
		
		//미사일의 발사 시간을 조절합니다.
		tFireTimer -= Time.deltaTime;
		if(tFireTimer <= 0.0f)
		{
			// The countdown resets before the running check, so intervals that end while the game
			// is not running pass without a shot.
			tFireTimer = nowFireTier;
					
			//적의 발사 코드.
			if(m_player != null)
			{
				if(GameManager.gameState == GameState.GAMEISRUNNING)
				{
					Vector3 rotatione = new Vector3(0, 0, 0);
					Instantiate(m_ballrocket, m_transform.position, Quaternion.LookRotation(rotatione));
					GameManager.Instance.addOneRocket();
				}
			}
		}

	}
}
