/*
 * Removes the effect object once its lifetime, half a second by default, runs out.
 */
using UnityEngine;

public class ParticleTouch : MonoBehaviour
{
	public float m_liveTime = 0.5f;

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
		}
	}
}
