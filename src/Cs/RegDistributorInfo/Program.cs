/*
 * Loads distributor.PList from the executable's directory, parses it and writes it to the
 * registry. It returns 0 on success; on any exception it prints the exception and returns -1.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Reflection;

namespace RegDistributorInfo
{
	class Program
	{
		static int Main(string[] args)
		{
			try
			{
				string dir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
				string filename = Path.Combine(dir, "distributor.PList");
				using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
				{
					Distributor distributor = Distributor.FromPList(stream);
					RegistryUtil.RegisterDistributor(distributor);
				}
			}
			catch (Exception ex)
			{
				Console.Write("Exception dectected:" + ex.ToString());
				return -1;
			}
			return 0;
		}
	}
}
