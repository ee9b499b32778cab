using System;
using System.Reflection;
using UnityEngine;

// The game's two scenes, built as their scene files would build them, with blank placeholder art.
public static class Scenes
{
	public static void Register()
	{
		Application.levels["start"] = BuildStart;
		Application.levels["level1"] = BuildLevel1;
	}

	static void BuildStart()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		Place<Weclcome>(camera).shopingWindow = Shop();
	}

	static void BuildLevel1()
	{
		GameObject manager = new GameObject("GameManager");
		GameManager game = Place<GameManager>(manager);
		game.nguiCamera = manager.AddComponent<Camera>();
		manager.AddComponent<AudioSource>();
		game.shopingWindow = Shop();
		game.pauseWindow = Prefab<Pause>("pauseWindow").transform;
		game.roundTransform = Prefab<ShowRound>("roundTransform").transform;

		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<Collider>().radius = 0.3f;
		Place<MyPlayer>(player).m_ParticleDied = Prefab<ParticleDied>("ParticleDied").transform;

		BallRocket rocket = Prefab<BallRocket>("rocket");
		rocket.gameObject.tag = "rocket";
		rocket.gameObject.AddComponent<Collider>().radius = 0.1f;
		rocket.m_ParticleTouch = Prefab<ParticleTouch>("ParticleTouch").transform;
		// Just outside the circle that the player may not leave, each firing at its own pace.
		for (int i = 0; i < 4; i++)
		{
			GameObject enemy = new GameObject("enemy" + i);
			enemy.transform.position = OnCircle(2.1f, i * 90);
			EnemyBall ball = enemy.AddComponent<EnemyBall>();
			ball.m_ballrocket = rocket.transform;
			ball.mFireTimer = 2 + i * 0.5f;
		}
		// Beyond the enemies: catches every rocket that misses the player.
		for (int i = 0; i < 24; i++)
		{
			GameObject bound = new GameObject("bound" + i);
			bound.tag = "bound";
			bound.transform.position = OnCircle(3, i * 15);
			bound.AddComponent<Collider>().radius = 0.6f;
		}
	}

	static Transform Shop()
	{
		return Prefab<Shopping>("shopingWindow").transform;
	}

	static T Prefab<T>(string name) where T : MonoBehaviour
	{
		return Place<T>(GameObject.CreatePrefab(name));
	}

	// Adds the script, its textures, skins and clip blank placeholders named after their fields.
	static T Place<T>(GameObject owner) where T : MonoBehaviour
	{
		T script = owner.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (!typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType) || typeof(Component).IsAssignableFrom(field.FieldType))
				continue;
			UnityEngine.Object art = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
			art.name = field.Name;
			field.SetValue(script, art);
		}
		return script;
	}

	static Vector3 OnCircle(float radius, float degrees)
	{
		double angle = degrees * Math.PI / 180;
		return new Vector3((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)), 0);
	}
}
