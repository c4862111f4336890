/*
 * Holds a settable list of strings; Values stays null until assigned.
 */
using System.Collections.Generic;

namespace SnagitCommonDotNet.Outputs
{
    public class StringListContainer
    {
        public List<string> Values { get; set; }
    }
}
