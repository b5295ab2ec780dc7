// Stand-in for the engine's script runtime: UnityScript.Lang's Array and UnityBuiltins as the
// scripts use them; of Boo.Lang nothing is called, so it only gives the namespace for their using.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : List<object>
	{
		public Array (int length) : base (new object[length]) { }
		Array (IEnumerable<object> items) : base (items) { }

		public static implicit operator Array (string[] items) => new Array (items);

		public void sort () => Sort ((a, b) => string.CompareOrdinal (a?.ToString (), b?.ToString ()));

		public string join (string separator) => string.Join (separator, this);
	}

	public static class UnityBuiltins
	{
		public static int parseInt (string value) => int.Parse (value);
	}
}

namespace Boo.Lang
{
	internal static class Namespace { }
}
