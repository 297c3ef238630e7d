// Stand-in for the Boo language runtime (Boo.Lang.Runtime), which no registry serves: the one
// operator that the F controller calls. See README.md.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(int left, string right) => left + right;
	}
}
