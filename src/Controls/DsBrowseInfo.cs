using System;
using System.Runtime.InteropServices;

namespace AutoMate.Plugins.ActiveDirectory.UI.Controls
{
    /// <summary>
    /// dsclient.h: DSBROWSEINFOW. Field order, types and sizes follow the native structure, since
    /// the dialog checks cbStruct against its own size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DSBROWSEINFO
    {
        public uint cbStruct;
        public IntPtr hwndOwner;
        public string pszCaption;
        public string pszTitle;
        public string pszRoot;
        public string pszPath;
        public uint cchPath;
        public BrowseInfoFlags dwFlags;
        public BrowseCallbackHandler pfnCallback;
        public nint lParam;
        public ADS_FORMAT_ENUM dwReturnFormat;
        public string pszUserName;
        public string pszPassword;
        public string pszObjectClass;
        public uint cchObjectClass;
    }

    // dsclient.h: BFFCALLBACK
    public delegate int BrowseCallbackHandler(IntPtr hwnd, uint msg, uint lParam, uint dwData);

    // dsclient.h: DSBI_* flags
    [Flags]
    public enum BrowseInfoFlags : uint
    {
        DSBI_ENTIREDIRECTORY = 0x00090000
    }

    // iads.h: ADS_FORMAT_ENUM
    public enum ADS_FORMAT_ENUM : uint
    {
        ADS_FORMAT_X500_DN = 7
    }

    /// <summary>
    /// DsBrowseForContainer returns IDOK when a container was chosen and IDCANCEL when the dialog
    /// was cancelled.
    /// </summary>
    public enum DSBROWSE_RETURN_CODE
    {
        DSBROWSE_OK = 1,
        DSBROWSE_CANCEL = 2
    }
}
