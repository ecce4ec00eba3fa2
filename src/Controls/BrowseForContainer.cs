using System;
using System.Runtime.InteropServices;

namespace AutoMate.Plugins.ActiveDirectory.UI.Controls
{
    /// <summary>
    /// Wraps DsBrowseForContainer to let the user pick a container from the current domain.
    /// </summary>
    public class BrowseForContainer
    {
        // dsclient.h:
        // typedef int (CALLBACK *DSBROWSEFORCONTAINERCALLBACK)
        //        (HWND hwnd; UINT msg; LPARAM lParam; DWORD lpRefData);
        private static int BrowseCallback(IntPtr hwnd, uint msg, uint lParam, uint dwData)
        {
            // Callback with default processing; it is not passed to the dialog because pfnCallback
            // is null.
            return 0;
        }

        // dsclient.h:
        // DWORD DsBrowseForContainer(__inout PDSBROWSEINFO pDsBrowseInfo);
        public static string Show(IntPtr handle)
        {
            DSBROWSEINFO dsBrowseInfo = new DSBROWSEINFO();
            BrowseCallbackHandler callback = new BrowseCallbackHandler(BrowseCallback);

            // The native side checks cbStruct against its own struct size, so this must match the
            // marshalled layout.
            dsBrowseInfo.cbStruct = (uint)Marshal.SizeOf(dsBrowseInfo);
            dsBrowseInfo.hwndOwner = handle;
            dsBrowseInfo.pszCaption = null;
            dsBrowseInfo.pszTitle = null;

            //Get the RootDSE so that we can use it as the root for our Pathname
            System.DirectoryServices.DirectoryEntry rootDSE = new System.DirectoryServices.DirectoryEntry("LDAP://rootDSE");

            //Get the default naming context; it comes back as a DN whose values are already escaped, so it goes into the pathname as it is
            string escapedDefaultNamingContext = (string)rootDSE.Properties["defaultNamingContext"].Value;
            rootDSE.Dispose();

            //Setup our root folder for the browser, search the entire directory
            System.DirectoryServices.DirectoryEntry folderRoot = new System.DirectoryServices.DirectoryEntry("LDAP://" + escapedDefaultNamingContext);
            // Rooting at the default naming context limits browsing to the current domain tree.
            dsBrowseInfo.pszRoot = folderRoot.Path;
            folderRoot.Dispose();

            // Preallocates the buffer the dialog writes the chosen path into.
            dsBrowseInfo.pszPath = new string(new char[260]);
            // cchPath must describe the buffer size: the 260 characters allocated above.
            dsBrowseInfo.cchPath = 260;
            dsBrowseInfo.dwFlags = BrowseInfoFlags.DSBI_ENTIREDIRECTORY;
            dsBrowseInfo.pfnCallback = null;
            dsBrowseInfo.lParam = 0;
            dsBrowseInfo.dwReturnFormat = ADS_FORMAT_ENUM.ADS_FORMAT_X500_DN;
            dsBrowseInfo.pszObjectClass = null;
            dsBrowseInfo.cchObjectClass = 0;

            int res = NativeMethods.DsBrowseForContainerW(ref dsBrowseInfo);

            // Zero is treated as success along with DSBROWSE_OK; the path is returned as an X.500
            // distinguished name.
            if (res == 0 || res == (int)DSBROWSE_RETURN_CODE.DSBROWSE_OK)
            {
                return dsBrowseInfo.pszPath;
            }

            if (res == (int)DSBROWSE_RETURN_CODE.DSBROWSE_CANCEL)
            {
                return null;
            }

            // Any other return code becomes a Win32Exception built from the last Win32 error.
            throw new System.ComponentModel.Win32Exception();
        }
    }

    internal class NativeMethods
    {
        private NativeMethods()
        {
        }

        /// <summary>
        /// SetLastError lets the Win32Exception above read the error code from this call.
        /// </summary>
        [DllImport("Dsuiext.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int DsBrowseForContainerW(ref DSBROWSEINFO info);

        // Declare the GlobalLock Win32 API.
        [DllImport("Kernel32.dll")]
        public static extern IntPtr GlobalLock(IntPtr hMem);

        // Declare the GlobalUnlock Win32 API.
        [DllImport("Kernel32.dll")]
        public static extern bool GlobalUnlock(IntPtr hMem);
    }
}
