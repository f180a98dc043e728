// Stand-in for UnityScript's runtime (Boo.Lang.Runtime and the UnityScript.Lang namespace), which the
// scripts converted from UnityScript still name. Only the two calls they make are here.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }

		// Boxed numbers compare by value whatever their type, as UnityScript's == does.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return Equals(lhs, rhs);
		}
	}
}

namespace UnityScript.Lang
{
}
