// Stand-ins for the UnityScript runtime helpers that the converted scripts call
// (Boo.Lang.Runtime and UnityScript.Lang): string joining, float parsing, array length.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(object a, object b) { return Convert.ToString(a, CultureInfo.InvariantCulture) + Convert.ToString(b, CultureInfo.InvariantCulture); }
	}
}

namespace Boo.Lang {}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static float parseFloat(string value) { return float.Parse(value, CultureInfo.InvariantCulture); }
	}

	public static class Extensions
	{
		public static int get_length(Array a) { return a.Length; }
	}
}
