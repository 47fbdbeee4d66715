/*
 * Writes a Distributor's name, website text, website URL and base purchase URL as values under a
 * fixed software key. Administrators get the values under both the local machine and the current
 * user hives. Other users get them only under the current user.
 */
using System;
using Microsoft.Win32;
using System.Security.Principal;

namespace RegDistributorInfo
{
	public static class RegistryUtil
	{
		public static void RegisterDistributor(Distributor distributor)
		{
			if (distributor == null)
			{
				throw new ArgumentNullException("distributor");
			}

			string keyName = @"Software\MineTro\MineTro 5\DistributorInformation";

			if (Principal.IsUserAdministrator())
			{
				// Opened for writing, and the key path is created when it does not exist yet. The
				// current-user block below repeats this pattern.
				RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName, true);
				if (key == null)
				{
					key = Registry.LocalMachine.CreateSubKey(keyName);
				}
				RegisterInformation(distributor, key);
			}

			{
				// This block runs for every user, whether or not they are an administrator.
				RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName, true);
				if (key == null)
				{
					key = Registry.CurrentUser.CreateSubKey(keyName);
				}
				RegisterInformation(distributor, key);
			}
		}

		private static void RegisterInformation(Distributor distributor, RegistryKey key)
		{
			if (distributor == null)
			{
				throw new ArgumentNullException("distributor");
			}
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}

			key.SetValue("Distributor", distributor.Name);
			key.SetValue("WebsiteText", distributor.Website);
			key.SetValue("WebsiteUrl", distributor.WebsiteUrl);
			key.SetValue("purchase_Url", distributor.PurchaseUrl);
		}
	}
}
