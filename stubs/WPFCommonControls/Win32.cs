// Stand-in for the outside Win32 interop library: the one GDI call the library makes.
using System;
using System.Runtime.InteropServices;

namespace TechSmith.Win32
{
    public static class GDI32
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
