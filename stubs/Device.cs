// Stand-in for the Unity engine (UnityEngine): sound, the camera, and the Android device behind
// AndroidJavaClass and AndroidJavaObject. A sound prints its clip's name; a Java call prints itself.
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() => Debug.Log("Sound: " + clip.name);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("Sound: " + clip.name);
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class AndroidJavaObject
	{
		readonly string javaName;

		public AndroidJavaObject(string className, params object[] args) { javaName = className; }

		public void Call(string methodName, params object[] args) => Log(methodName, args);
		public void CallStatic(string methodName, params object[] args) => Log(methodName, args);

		public T Call<T>(string methodName, params object[] args)
		{
			Log(methodName, args);
			return Value<T>(methodName);
		}

		// A field reads as its own name, or as an object named after it.
		public T GetStatic<T>(string fieldName) => Value<T>(fieldName);

		static T Value<T>(string name) => (T)(typeof(T) == typeof(string) ? name : (object)new AndroidJavaObject(name));
		void Log(string method, object[] args) => Debug.Log("Java " + javaName + "." + method + "(" + string.Join(", ", args.Select(a => a.ToString())) + ")");
		public override string ToString() => javaName;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
