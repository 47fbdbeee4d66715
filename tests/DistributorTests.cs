/*
 * Checks that Distributor.FromPList matches plist keys in any letter case and ignores keys it does
 * not recognise.
 */
using Xunit;

namespace RegDistributorInfo.Tests
{
	public class DistributorTests
	{
		[Fact]
		public void FromPListReadsKeysInAnyCaseAndSkipsUnknownOnes()
		{
			Distributor distributor = Distributor.FromPList(ProgramTests.PList("Unknown", "skipped",
				"PURCHASEURL", "base", "purchaseurl_pro", "pro", "PurchaseURL_Platinum", "platinum", "distributorNAME", "name"));

			Assert.Equal("name", distributor.Name);
			Assert.Null(distributor.Website);
			Assert.Equal("base", distributor.PurchaseUrl);
			// No Express key is given, so this expects the Express URL to fall back to the base
			// PurchaseURL value.
			Assert.Equal("base", distributor.PurchaseUrl_Express);
			Assert.Equal("pro", distributor.PurchaseUrl_Pro);
			Assert.Equal("platinum", distributor.PurchaseUrl_Platinum);
		}
	}
}
