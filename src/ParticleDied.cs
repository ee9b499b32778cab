/*
 * Counts down a lifetime after the player dies, then removes the effect and calls
 * GameManager.gameOver.
 */
using UnityEngine;

public class ParticleDied : MonoBehaviour
{
	public float m_liveTime = 3;

	void Awake ()
	{
	}

	void Start ()
	{
	}

	void Update ()
	{
		m_liveTime -= Time.deltaTime;
		if (m_liveTime <= 0)
		{
			GameObject.Destroy (gameObject);
			GameManager.gameOver();
		}
	}
}
