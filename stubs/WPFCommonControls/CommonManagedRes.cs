// Stand-in for the outside shared-controls string resources: the texts the maintenance screen reads.
namespace CommonManagedRes
{
    /// <summary>
    /// Fixed English texts in this stub, whatever the UI culture.
    /// </summary>
    public static class WPFCommonControls
    {
        public static string SignInForMoreInfo => "Sign in for more information";
        public static string LearnMore => "Learn more";
        public static string ProductMaintenanceSubscriber => "{0} maintenance subscriber";
        public static string SubscriptionRenewalOn => "Renews on {0}";
        public static string ProductMaintenanceSubscriptionExpired => "{0} maintenance has expired";
        public static string SubscriptionExpiredOn => "Expired on {0}";
        public static string ExpiresOn => "Expires on {0}";
        public static string MaintenanceId => "Maintenance ID: {0}";
    }
}
