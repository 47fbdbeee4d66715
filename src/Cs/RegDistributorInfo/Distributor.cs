/*
 * Reads distributor details from a property-list XML stream into a Distributor whose properties
 * are only set while parsing. FromPList walks the document and pairs each recognised key element
 * with the next string element, using ReadNextStringElement. The three edition purchase URLs fall
 * back to PurchaseUrl when unset or empty.
 */
using System;
using System.Xml;
using System.IO;

namespace RegDistributorInfo
{
	public class Distributor
	{
		public string Name { get; private set; }
		public string Website { get; private set; }
		public string WebsiteUrl { get; private set; }
		public string PurchaseUrl { get; private set; }

		private string _purchaseUrl_Express;
		public string PurchaseUrl_Express
		{
			get
			{
				// For example, if the list has purchaseurl but no purchaseurl_express, or an empty
				// one, this returns the PurchaseUrl value.
				return string.IsNullOrEmpty(this._purchaseUrl_Express) ? this.PurchaseUrl : this._purchaseUrl_Express;
			}
			private set { this._purchaseUrl_Express = value; }
		}

		private string _purchaseUrl_Pro;
		public string PurchaseUrl_Pro
		{
			get
			{
				return string.IsNullOrEmpty(this._purchaseUrl_Pro) ? this.PurchaseUrl : this._purchaseUrl_Pro;
			}
			private set { this._purchaseUrl_Pro = value; }
		}

		private string _purchaseUrl_Platinum;
		public string PurchaseUrl_Platinum
		{
			get
			{
				return string.IsNullOrEmpty(this._purchaseUrl_Platinum) ? this.PurchaseUrl : this._purchaseUrl_Platinum;
			}
			private set { this._purchaseUrl_Platinum = value; }
		}

		/// <summary>
		/// Private, so instances come only from FromPList.
		/// </summary>
		private Distributor()
		{
		}

		public static Distributor FromPList(Stream stream)
		{
			Distributor distributor = new Distributor();

			XmlReaderSettings settings = new XmlReaderSettings();
			// A DOCTYPE declaration is allowed without throwing, and with no resolver its external
			// references are not fetched.
			settings.ProhibitDtd = false;
			settings.XmlResolver = null;
			XmlReader xmlReader = XmlReader.Create(stream, settings);
			xmlReader.MoveToContent();
			while (xmlReader.Read())
			{
				// Key names are lowercased before the switch, so any casing matches. Unknown keys
				// are skipped, and a repeated key overwrites the earlier value.
				if (string.Equals(xmlReader.Name, "key", StringComparison.InvariantCultureIgnoreCase))
				{
					string key = xmlReader.ReadElementContentAsString();
					switch (key.ToLower())
					{
						case "distributorname":
							distributor.Name = ReadNextStringElement(xmlReader);
							break;
						case "distributorwebsitetext":
							distributor.Website = ReadNextStringElement(xmlReader);
							break;
						case "distributorwebsiteurl":
							distributor.WebsiteUrl = ReadNextStringElement(xmlReader);
							break;
						case "purchaseurl":
							distributor.PurchaseUrl = ReadNextStringElement(xmlReader);
							break;
						case "purchaseurl_express":
							distributor.PurchaseUrl_Express = ReadNextStringElement(xmlReader);
							break;
						case "purchaseurl_pro":
							distributor.PurchaseUrl_Pro = ReadNextStringElement(xmlReader);
							break;
						case "purchaseurl_platinum":
							distributor.PurchaseUrl_Platinum = ReadNextStringElement(xmlReader);
							break;
					}
				}
			}
			return distributor;
		}

		/// <summary>
		/// Advances to the next string element and returns its text. It returns null if an empty
		/// element such as a boolean comes first or the document ends.
		/// </summary>
		private static string ReadNextStringElement(XmlReader reader)
		{
			while (reader.Read() && !reader.IsEmptyElement)
			{
				if (reader.Name == "string")
				{
					return reader.ReadElementContentAsString();
				}
			}
			return null;
		}
	}
}
