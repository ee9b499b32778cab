/*
 * Moves the player ball by device tilt and ends the run when the ball leaves the arena. The first
 * frames average the accelerometer into a resting baseline. After that, each running frame moves
 * the ball by the smoothed tilt away from the baseline, minus a push from rocket hits that fades
 * every frame. Elapsed real time becomes the seconds left, which go to GameManager.setTimeCount.
 * Running out of time in Limit mode, or crossing the edge, spawns the death particle.
 */
using UnityEngine;
using System;

[AddComponentMenu("MyGame/Player")]
public class MyPlayer : MonoBehaviour
{
	public static MyPlayer Instance;
	public Transform m_ParticleDied;
	protected Transform m_transform;
	protected AudioSource m_audio;
	public float m_speed = 1f;
	private bool isReady=false;
	
	private float mImpactX = 0;
	private float mImpactY = 0;
	private float mImpactZ = 0;
	
	private float[] start_acceleration=new float[3];
	
	private static int avgCount=10;
	
	private float[] avgaccelerX  =new float[avgCount];
	private float[] avgaccelerY  =new float[avgCount];
	private float[] avgaccelerZ  =new float[avgCount];
	
	private bool isZ=false;
	private int readyCount=0;
	
	private DateTime startTime;
	private TimeSpan playedTime;
	private int timeMaxCount=0;
	
	void Awake()
	{
		Instance = this;
	}

	void Start ()
	{
		isReady=false;
		readyCount=0;
		mImpactX = 0;
		mImpactY = 0;
		mImpactZ = 0;
		startTime=DateTime.Now; 
		if(GameManager.gameMode==GameManager.GameMode.Limit)
		{
		// Limit rounds last 60 seconds. Crazy rounds last 30 seconds and then restart.
		timeMaxCount=60;
		}
		else
		{
			timeMaxCount=30;
		}
		float tzValue=Input.acceleration.z;
		if((tzValue>0.8)||(tzValue<-0.8))
		{
			isZ=false;
		}
		else
		{
			isZ=true;
		}
		m_transform = transform;
		m_audio = audio;
	}
	
	void Update ()
	{
		// After 11 frames the averaging window is full, and the last average becomes the rest
		// position.
		if(isReady==false)
		{
			readyCount=readyCount+1;
			start_acceleration=getAvgAcceler();
			if(readyCount>avgCount)
			{
				isReady=true;
			}
			return;
		}
		// While paused, startTime stays at now minus the time already played, so the countdown
		// resumes where it stopped. Any other non-running state restarts the countdown from now.
		if(GameManager.gameState!=GameState.GAMEISRUNNING)
		{
			startTime=DateTime.Now;
			if(GameManager.gameState==GameState.GAMEONPAUSE)
				startTime-=playedTime;
			return;
		}
		
		float dy = 0;
		float dx = 0;
		float[] tacceler=getAvgAcceler();
		float cur_posX=0;
		float cur_posY=0;
		float cur_posZ=0;
		cur_posX=tacceler[0]-start_acceleration[0];
		cur_posY=tacceler[1]-start_acceleration[1];
		cur_posZ=tacceler[2]-start_acceleration[2];
		// Tilt offsets are scaled by 20 and clamped to ±4, so 0.1 gives 2 and 0.3 hits the cap of
		// 4.
		float tScale=20;
		cur_posX*=tScale;
		cur_posY*=tScale;
		cur_posZ*=tScale;
		float tMaxMove=4;
		if(cur_posX>tMaxMove)
		{
			cur_posX=tMaxMove;
		}
		if(cur_posX<-tMaxMove)
		{
			cur_posX=-tMaxMove;
		}
		if(cur_posY>tMaxMove)
		{
			cur_posY=tMaxMove;
		}
		if(cur_posY<-tMaxMove)
		{
			cur_posY=-tMaxMove;
		}
		if(cur_posZ>tMaxMove)
		{
			cur_posZ=tMaxMove;
		}
		if(cur_posZ<-tMaxMove)
		{
			cur_posZ=-tMaxMove;
		}
		
		// The sign of the resting z reading decides whether tilt moves the ball directly or
		// inverted.
		if(start_acceleration[2]<0)
		{
			dx = (cur_posX-mImpactX) * m_speed * Time.deltaTime;
			dy = (cur_posY-mImpactY) * m_speed * Time.deltaTime;
		}
		else
		{
			dx = (-cur_posX-mImpactX) * m_speed * Time.deltaTime;
			dy = (-cur_posY-mImpactY) * m_speed * Time.deltaTime;
		}
		
		
		m_transform.Translate (new Vector3 (dx, dy, 0));
		
		decImpact ();
		checkBound ();
		
		TimeSpan ts=(DateTime.Now - startTime);
		playedTime=ts;
		// Seconds is the 0–59 part of the span, so a 60-second round counts from 59 down to 0.
		int tCount=timeMaxCount-ts.Seconds-1;
		GameManager.Instance.setTimeCount (tCount);
		if (tCount <= 0)
		{
			if(GameManager.gameMode==GameManager.GameMode.Limit)
			died ();
			else
			{
				startTime=DateTime.Now;
			}
		}
	}
	
	void checkBound ()
	{
		float max_distence=1.8289f;
		// The player dies at an x/y distance of 1.8289 or more from the origin.
		float distence = (float)Math.Sqrt (m_transform.position.x * m_transform.position.x + m_transform.position.y * m_transform.position.y);
		if (distence >= max_distence)
		{
			died ();
		}
	}
	
	void died ()
	{
		Vector3 pos=new Vector3(0,0,0);
		GameObject.Instantiate (m_ParticleDied, m_transform.position, Quaternion.LookRotation (pos));
		GameObject.Destroy (gameObject);
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.tag.CompareTo ("rocket") == 0)
		{
			Vector3 distVector = other.transform.position - m_transform.position;
			updateImpact (distVector);
		}
	}
	
	
	/// <summary>
	/// Scales the direction to the rocket so that its absolute components add up to 4, turning an
	/// offset of (1, 1, 0) into (2, 2, 0). Update subtracts this push, so a hit drives the ball
	/// away from the rocket, and repeated hits add together.
	/// </summary>
	void updateImpact (Vector3 absPosition)
	{
		float impactMax=4;
		float left;
		float impactx;
		float impacty;
		float impactz;
		float fx = absPosition.x;
		float fy = absPosition.y;
		float fz = absPosition.z;
		float m = Math.Abs (fx) + Math.Abs (fy) + Math.Abs (fz);
		impactx = (impactMax* fx) / m;
		impacty = (impactMax* fy) / m;
		impactz = (impactMax* fz) / m;
		addImpact (impactx, impacty, impactz);
	}
	
	void addImpact (float impactx, float impacty, float impactz)
	{
		mImpactX = mImpactX + impactx;
		mImpactY = mImpactY + impacty;
		mImpactZ = mImpactZ + impactz;
	}

	/// <summary>
	/// Moves each component 0.08 toward zero per frame without passing zero, so a push of 2 fades
	/// in 25 frames.
	/// </summary>
	void decImpact ()
	{
		float i=0.08f;
		if (mImpactX > 0)
		{
			mImpactX = mImpactX - i;
			if (mImpactX < 0)
				mImpactX = 0;
		}
		if (mImpactX < 0)
		{
			mImpactX = mImpactX + i;
			if (mImpactX > 0)
				mImpactX = 0;
		}
		if (mImpactY > 0)
		{
			mImpactY = mImpactY - i;
			if (mImpactY < 0)
				mImpactY = 0;
		}
		if (mImpactY < 0)
		{
			mImpactY = mImpactY + i;
			if (mImpactY > 0)
				mImpactY = 0;
		}


		if (mImpactZ > 0)
		{
			mImpactZ = mImpactZ - i;
			if (mImpactZ < 0)
				mImpactZ = 0;
		}
		if (mImpactZ < 0)
		{
			mImpactZ = mImpactZ + i;
			if (mImpactZ > 0)
				mImpactZ = 0;
		}
	}
	
	float[] getAcceler()
	{
		float[] rValue=new float[3];
		rValue[0]=(float)Math.Round(Input.acceleration.x,4);
		rValue[1]=(float)Math.Round(Input.acceleration.y,4);
		rValue[2]=(float)Math.Round(Input.acceleration.z,4);
		return rValue;
	}
	
	/// <summary>
	/// Shifts each 10-slot window left, puts the newest reading in the last slot and returns the
	/// three means. Until ten readings are in, the zero-filled slots pull the means toward zero.
	/// </summary>
	float[] getAvgAcceler()
	{
		float accelerX= 0;
		float accelerY= 0;
		
		float accelerZ= 0;
		
		for (int i = 0; i < (avgCount-1); i++)
		{
			accelerX += avgaccelerX[i+1];
			accelerY += avgaccelerY[i+1];
			
			accelerZ += avgaccelerZ[i+1];
			
			avgaccelerX[i] = avgaccelerX[i+1];
			avgaccelerY[i] = avgaccelerY[i+1];
			
			avgaccelerZ[i] = avgaccelerZ[i+1];
		}
		float[] tacceler=getAcceler();
		avgaccelerX[avgCount-1] = tacceler[0];
		avgaccelerY[avgCount-1] = tacceler[1];
		
		avgaccelerZ[avgCount-1] = tacceler[2];
		
		accelerX += avgaccelerX[avgCount-1];
		accelerY += avgaccelerY[avgCount-1];
		
		accelerZ += avgaccelerZ[avgCount-1];
		accelerX /= avgCount;
		accelerY /= avgCount;
		
		accelerZ /= avgCount;
		float[] rValue={accelerX, accelerY, accelerZ};
		return rValue;
	}
}
