/*
 * Reports whether the current Windows identity is in the built-in Administrators role.
 */
using System.Security.Principal;

namespace RegDistributorInfo
{
	public static class Principal
	{
		public static bool IsUserAdministrator()
		{
			var principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
			return principal.IsInRole(WindowsBuiltInRole.Administrator);
		}
	}
}
