using System;
using System.Runtime.InteropServices;
using AutoMate.Plugins.ActiveDirectory.UI.Controls;
using Xunit;

namespace AutoMate.Plugins.ActiveDirectory.UI.Tests
{
    public class InteropTests
    {
        [Fact]
        public void BrowseInfoHasTheNativeSize()
        {
            // DSBROWSEINFOW: eleven pointer-sized members and four 32-bit ones, aligned.
            int expected = IntPtr.Size == 8 ? 112 : 60;

            Assert.Equal(expected, Marshal.SizeOf(typeof(DSBROWSEINFO)));
        }
    }
}
