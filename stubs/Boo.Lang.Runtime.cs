// Stand-in for the Boo language's runtime library (Boo.Lang), which no registry serves: the one
// member that the scripts compiled from Boo call.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
	}
}
