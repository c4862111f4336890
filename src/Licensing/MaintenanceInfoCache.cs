using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace SnagitCommonDotNet.Licensing
{
	/// <summary>
	/// Keeps the dates the maintenance reminder was shown in a file; no file yet reads as no cache.
	/// </summary>
	public class MaintenanceInfoCache : IMaintenanceInfoCache
	{
		private static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(List<MaintenanceCacheData>));
		private readonly string _path;

		public MaintenanceInfoCache(string path)
		{
			_path = path;
		}

		public List<MaintenanceCacheData> DeserializeInfo()
		{
			if (!File.Exists(_path))
			{
				return null;
			}

			using (var stream = File.OpenRead(_path))
			{
				return (List<MaintenanceCacheData>)Serializer.ReadObject(stream);
			}
		}

		public void SerializeInfo(List<MaintenanceCacheData> info)
		{
			using (var stream = File.Create(_path))
			{
				Serializer.WriteObject(stream, info);
			}
		}
	}
}
