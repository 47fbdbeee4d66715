/*
 * Runs the copied RegDistributorInfo.exe end to end and checks its exit code and what it writes
 * under the current user's registry. PList builds an in-memory plist, and RunInNewFolder puts the
 * exe and that plist in a fresh temp folder and executes it.
 */
using System;
using System.IO;
using System.Text;
using Microsoft.Win32;
using Xunit;

namespace RegDistributorInfo.Tests
{
	public class ProgramTests
	{
		/// <summary>
		/// Takes alternating keys and values, so an odd count fails when it reads the missing last
		/// value.
		/// </summary>
		internal static Stream PList(params string[] keysAndValues)
		{
			StringBuilder xml = new StringBuilder("<plist version=\"1.0\">\n<dict>\n");
			for (int i = 0; i < keysAndValues.Length; i += 2)
			{
				xml.AppendFormat("\t<key>{0}</key>\n\t<string>{1}</string>\n", keysAndValues[i], keysAndValues[i + 1]);
			}
			return new MemoryStream(Encoding.UTF8.GetBytes(xml.Append("</dict>\n</plist>\n").ToString()));
		}

		private static int RunInNewFolder(Stream plist)
		{
			string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
			string exe = Path.Combine(dir, "RegDistributorInfo.exe");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegDistributorInfo.exe"), exe);
			if (plist != null)
			{
				using (FileStream file = File.Create(Path.Combine(dir, "distributor.PList")))
				{
					plist.CopyTo(file);
				}
			}
			// A separate domain per run returns the exe's exit code and is unloaded in the finally
			// block, even if execution throws.
			AppDomain domain = AppDomain.CreateDomain(dir);
			try
			{
				return domain.ExecuteAssembly(exe);
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		[Fact]
		public void MainRegistersThePListBesideTheExe()
		{
			// A fresh GUID makes this run's registry values differ from any left by earlier runs.
			string name = Guid.NewGuid().ToString();
			Assert.Equal(0, RunInNewFolder(PList("DistributorName", name, "DistributorWebsiteText", name + " text",
				"DistributorWebsiteURL", name + " url", "PurchaseURL", name + " buy")));

			RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\MineTro\MineTro 5\DistributorInformation");
			Assert.Equal(name, key.GetValue("Distributor"));
			Assert.Equal(name + " text", key.GetValue("WebsiteText"));
			Assert.Equal(name + " url", key.GetValue("WebsiteUrl"));
			Assert.Equal(name + " buy", key.GetValue("purchase_Url"));
		}

		[Fact]
		public void MainFailsWithoutAPList()
		{
			Assert.Equal(-1, RunInNewFolder(null));
		}

		[Fact]
		public void RegisterDistributorRejectsNull()
		{
			Assert.Throws<ArgumentNullException>(() => RegistryUtil.RegisterDistributor(null));
		}
	}
}
