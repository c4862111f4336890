/*
 * Loads and saves the list of dates when maintenance messages were shown.
 */
using System.Collections.Generic;

namespace SnagitCommonDotNet.Licensing
{
	public interface IMaintenanceInfoCache
	{
		List<MaintenanceCacheData> DeserializeInfo();
		void SerializeInfo(List<MaintenanceCacheData> info);
	}
}
