/*
 * Moves a projectile in a straight line toward where the Player-tagged object stood when it
 * started, at a pace scaled by GameManager.Instance.now_speed, and only while the game is running.
 * Touching the player spawns m_ParticleTouch and removes the projectile; touching a bound removes
 * it and, in Limit mode, scores.
 */
using UnityEngine;

public class BallRocket : MonoBehaviour {

	public Transform m_ParticleTouch;
	protected Transform m_transform;

	//실제로 이동하는 물체의 이동값
	float moveh;
	float movev;

	protected Transform m_player;
	
	float iniX;
	float iniY;
			

	void Awake()
	{
		
	}
	
	void Start () {
		m_transform = transform;
		GameObject obj_player = GameObject.FindGameObjectWithTag("Player");
		m_player = obj_player.transform;

		iniMoveSpeed ();
	
	}
	
	void iniMoveSpeed(){
		// Dividing by the sum of absolute components makes |x|+|y|+|z| equal 1; e.g. dir (3, -1,
		// 0) gives sum 4, iniX 0.75, iniY -0.25. The z share is dropped, so any depth in dir slows
		// the planar move.
		Vector3 dir = m_player.position - m_transform.position;
		float speed = 1.0f;
		float sum = Mathf.Abs(dir.x) + Mathf.Abs(dir.y) + Mathf.Abs(dir.z);
		iniX = speed * dir.x / sum;
		iniY = speed * dir.y / sum;
		
		if (iniX > speed) {
			iniX = speed;
		}
		if (iniY > speed) {
			iniY = speed;
		}
	}
	
	void updateMoveSpeed(){
		moveh = iniX * GameManager.Instance.now_speed * Time.deltaTime;
		movev = iniY * GameManager.Instance.now_speed * Time.deltaTime;
	}

	void Update () 
	{
		if(GameManager.gameState == GameState.GAMEISRUNNING){
			updateMoveSpeed ();
			
			m_transform.Translate (new Vector3(moveh, movev ,0));
		}
	}
	 
	void OnTriggerEnter(Collider other)
	{
		if(other.tag.CompareTo("Player") == 0)
	 	{
			Vector3 rotatione = new Vector3(0, 0, 0);
			Instantiate(m_ParticleTouch, other.transform.position, Quaternion.LookRotation(rotatione));
			
			Destroy(gameObject);
		}
		
		// Leaving through a bound scores only while playing in limit mode.
		if(other.tag.CompareTo("bound") == 0)
	 	{
		 	Destroy(gameObject);
			if(GameManager.gameState == GameState.GAMEISRUNNING)
		 	{
				if(GameManager.gameMode == GameManager.GameMode.Limit)
				{
					GameManager.Instance.AddScore(10);		
					GameManager.Instance.addOnePassRocket();
				}
		 	}
		}//if
	}
		
}
