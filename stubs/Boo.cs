// Stand-in for the Boo.Lang runtime, which no registry serves: the one member that PauseMenu calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
	}
}
