// Stand-in for the missing string decoder the code calls to reveal its hidden strings.
// It decodes nothing: it hands back its first argument unchanged.
namespace Torrerix.IntraWeb.Studio.com.torrerix.apps
{
	internal class c57a6315d050c928
	{
		internal static string dd0a22b50fc46e2f(string AValue, int AKey)
		{
			return AValue;
		}
	}
}
