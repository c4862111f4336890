/*
 * Serializable data holder for a trial's registration, expiry and day counts, with no logic of its
 * own.
 */
using System;

namespace SnagitCommonDotNet.Licensing
{
	[Serializable]
	public class SnagitTrialInfo
	{
		public bool IsRegistered { get; set; }
		public bool IsExpired { get; set; }
		public int DaysToExpiration { get; set; }
		public int EvaluationDaysInTrial { get; set; }
		public int ExtensionDaysCount { get; set; }
		public bool IsExtendedTrial { get; set; }
	}
}
