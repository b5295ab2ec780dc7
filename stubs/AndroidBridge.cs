// Stand-in for the engine's Android bridge: there is no Java VM, Android player or ad SDK here, so
// each call on a Java class or object writes one line to the log with its class, method and arguments.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string name;

		public AndroidJavaObject (string className, params object[] args) => name = className;

		public void Call (string methodName, params object[] args) => Log (methodName, args);

		protected void Log (string methodName, object[] args) =>
			Debug.Log (GetType ().Name + " " + name + "." + methodName + "(" + string.Join (", ", args) + ")");

		public override string ToString () => name;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }

		public void CallStatic (string methodName, params object[] args) => Log (methodName, args);

		// An object standing for the static field, named after it.
		public T GetStatic<T> (string fieldName) => (T)(object)new AndroidJavaObject (name + "." + fieldName);
	}
}
