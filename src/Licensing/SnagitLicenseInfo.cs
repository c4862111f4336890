/*
 * Serializable maintenance details of a license; the expiration date is kept as text.
 */
using System;

namespace SnagitCommonDotNet.Licensing
{
	[Serializable]
	public class SnagitLicenseInfo
	{
		public string MaintID { get; set; }
		public string MaintenanceWebViewUrl { get; set; }
		public string MaintExpirationDate { get; set; }
		public bool MaintenanceIsAutoRenewing { get; set; }
	}
}
