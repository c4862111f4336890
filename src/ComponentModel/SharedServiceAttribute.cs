using System;

namespace SnagitCommonDotNet.ComponentModel
{
    /// <summary>
    /// Marks a class as a service shared with the host under a name, for the products named.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SharedServiceAttribute : Attribute
    {
        public enum ProductTypes
        {
            All
        }

        public SharedServiceAttribute(string name, ProductTypes productTypes)
        {
        }
    }
}
