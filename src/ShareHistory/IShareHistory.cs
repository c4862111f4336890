/*
 * Records one share: document, output name and location, and a thumbnail handle.
 */
using System;

namespace SnagitCommonDotNet.ShareHistory
{
    public interface IShareHistory
    {
        void AddShareEvent(string documentName, string outputName, string outputLocation, IntPtr thumbnail);
    }
}
