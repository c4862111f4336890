using System;

namespace SnagitCommonDotNet.Utilities
{
    /// <summary>
    /// The clock, so a test can choose the day.
    /// </summary>
    public interface IDateTime
    {
        DateTime Today { get; }
    }

    public class DateTimeWrapper : IDateTime
    {
        public DateTime Today => DateTime.Today;
    }
}
