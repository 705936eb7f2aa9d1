// Stand-in for Boo's runtime, which no registry serves: only the member the game calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Boo's + on mixed operands: both are joined as text.
		public static string op_Addition(object lhs, object rhs)
		{
			return "" + lhs + rhs;
		}
	}
}

namespace Boo.Lang
{
	internal static class Namespace
	{
	}
}
