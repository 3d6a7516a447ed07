// Stand-in for the UnityScript runtime (Boo.Lang.Runtime): only the equality that src/ calls.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static bool EqualityOperator(object lhs, object rhs) {
			if (lhs is UnityEngine.Object || rhs is UnityEngine.Object) return lhs as UnityEngine.Object == rhs as UnityEngine.Object;
			return Equals(lhs, rhs);
		}
	}
}
