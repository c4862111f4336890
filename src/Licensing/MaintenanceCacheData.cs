using System;

namespace SnagitCommonDotNet.Licensing
{
	/// <summary>
	/// The date a maintenance message URL was last shown.
	/// </summary>
	public class MaintenanceCacheData
	{
		public Uri MaintenanceUrl { get; set; }
		public DateTime ShownDate { get; set; }
	}
}
