/*
 * Native handle of the parent window; the stub host leaves it zero unless set.
 */
using System;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    public interface IParentWindowWrapper
    {
        IntPtr Handle { get; }
    }
}
