// Stand-in for the Unity engine: the Social API and the bridge to the phone's Java side.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		// Until a platform such as Play Games is activated: a user who is never signed in.
		public static ISocialPlatform Active = new Local();

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		class Local : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser { get { return this; } }
			public bool authenticated { get { return false; } }

			public void Authenticate(Action<bool> callback)
			{
				callback(false);
			}

			public void ReportScore(long score, string board, Action<bool> callback)
			{
				callback(false);
			}
		}
	}

	// A Java object: a call runs the stand-in's method of that name.
	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args)
		{
			GetType().GetMethod(methodName).Invoke(this, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)GetType().GetMethod(methodName).Invoke(this, args);
		}
	}

	// A Java class: the stand-in class of the same full name.
	public class AndroidJavaClass : AndroidJavaObject
	{
		Type javaClass;

		public AndroidJavaClass(string className)
		{
			javaClass = Type.GetType(className);
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)javaClass.GetField(fieldName).GetValue(null);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}

	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}
