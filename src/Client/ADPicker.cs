/*
 * Wraps the system directory object picker as a WinForms CommonDialog. Callers set the flag
 * properties, then ShowDialog runs RunDialog, which creates the COM picker, passes it one scope
 * built from those flags through unmanaged memory, and shows it. When something is picked,
 * ReadSelection copies the ADsPaths out of the returned data object. ReturnValues is reset before
 * each run, and the COM object and native buffers are freed on every exit path.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using IDataObject = System.Runtime.InteropServices.ComTypes.IDataObject;
using AutoMate.Plugins.ActiveDirectory.UI.Controls;

namespace AutoMate.Plugins.ActiveDirectory.Client
{
    /// <summary>
    /// The Windows directory object picker (IDsObjectPicker). ShowDialog returns OK when objects
    /// were picked; ReturnValues then holds their ADsPaths. COM failures are thrown, not caught.
    /// </summary>
    public class ADPicker : CommonDialog
    {
        /// <summary>
        /// Type.GetTypeFromCLSID and Activator.CreateInstance turn this into a new picker object on
        /// each RunDialog.
        /// </summary>
        private static readonly Guid CLSID_DsObjectPicker = new Guid("17D6CCD8-3B7B-11D2-B9E0-00C04FD8DBF7");
        private const int S_FALSE = 1;
        /// <summary>
        /// Asks GetData for the selection as a global memory handle, which ReadSelection then locks
        /// and reads.
        /// </summary>
        private const short TYMED_HGLOBAL = 1;

        public ADPicker()
        {
            Reset();
        }

        public adPickerUplevelFilter UplevelFilter { get; set; }
        public adPickerDownlevelFilter DownlevelFilter { get; set; }
        public adPickerScopeFormat ScopeFormat { get; set; }
        public adPickerScopeType ScopeType { get; set; }
        public adPickerOptions Options { get; set; }
        public adPickerReturnFormat ReturnFormat { get; set; }

        public string[] ReturnValues { get; private set; }

        public override void Reset()
        {
            // All flags start at zero, so a caller sets the scope type, scope format and filters
            // it needs before ShowDialog.
            UplevelFilter = 0;
            DownlevelFilter = 0;
            ScopeFormat = 0;
            ScopeType = 0;
            Options = 0;
            ReturnFormat = adPickerReturnFormat.ADsPath;
            // An empty array rather than null lets callers loop over ReturnValues even when
            // nothing was picked.
            ReturnValues = new string[0];
        }

        protected override bool RunDialog(IntPtr hwndOwner)
        {
            // Cleared first so that a cancelled or failing run cannot leave an earlier selection
            // behind.
            ReturnValues = new string[0];

            var picker = (IDsObjectPicker)Activator.CreateInstance(Type.GetTypeFromCLSID(CLSID_DsObjectPicker));
            IntPtr scopes = IntPtr.Zero;
            try
            {
                var scope = new DSOP_SCOPE_INIT_INFO();
                scope.cbSize = (uint)Marshal.SizeOf(scope);
                scope.flType = (uint)ScopeType;
                scope.flScope = (uint)ScopeFormat;
                scope.FilterFlags.Uplevel.flBothModes = (uint)UplevelFilter;
                scope.FilterFlags.flDownlevel = (uint)DownlevelFilter;
                // DSOP_INIT_INFO carries its scopes as a pointer, so the struct is copied into an
                // unmanaged block that stays alive until the finally block frees it after the
                // dialog has returned.
                scopes = Marshal.AllocHGlobal(Marshal.SizeOf(scope));
                Marshal.StructureToPtr(scope, scopes, false);

                var init = new DSOP_INIT_INFO();
                init.cbSize = (uint)Marshal.SizeOf(init);
                init.cDsScopeInfos = 1;
                init.aDsScopeInfos = scopes;
                init.flOptions = (uint)Options;
                picker.Initialize(ref init);

                IDataObject selection;
                int hr = picker.InvokeDialog(hwndOwner, out selection);
                // PreserveSig hands back the HRESULT, and ThrowExceptionForHR throws only for
                // failure codes, so S_FALSE, a success code, reaches the check below and counts as
                // nothing picked.
                Marshal.ThrowExceptionForHR(hr);
                if (hr == S_FALSE || selection == null)
                    return false;

                ReturnValues = ReadSelection(selection);
                return true;
            }
            finally
            {
                if (scopes != IntPtr.Zero)
                    Marshal.FreeHGlobal(scopes);
                // Released in the finally block so the COM object is freed on a cancel, a success
                // or an exception.
                Marshal.ReleaseComObject(picker);
            }
        }

        /// <summary>
        /// Reads the ADsPaths from the DS_SELECTION_LIST that the picker puts in the data object.
        /// </summary>
        private static string[] ReadSelection(IDataObject selection)
        {
            var format = new FORMATETC();
            // The format id is registered by name, and asking again with the same name gives the
            // same id; it is cast to short because FORMATETC.cfFormat is a short.
            format.cfFormat = (short)RegisterClipboardFormat("CFSTR_DSOP_DS_SELECTION_LIST");
            format.dwAspect = DVASPECT.DVASPECT_CONTENT;
            format.lindex = -1;
            format.tymed = (TYMED)TYMED_HGLOBAL;

            STGMEDIUM medium;
            selection.GetData(ref format, out medium);
            try
            {
                IntPtr list = NativeMethods.GlobalLock(medium.unionmember);
                try
                {
                    // DS_SELECTION_LIST: ULONG cItems; ULONG cFetchedAttributes; DS_SELECTION aDsSelection[].
                    int count = Marshal.ReadInt32(list);
                    // The list header is two 4-byte counts, so the first DS_SELECTION starts 8
                    // bytes in and the rest follow every size bytes; in a 64-bit process size is
                    // 48, so two items are read at offsets 8 and 56.
                    int size = Marshal.SizeOf(typeof(DS_SELECTION));
                    IntPtr item = list + 8;
                    var paths = new string[count];
                    for (int i = 0; i < count; i++, item += size)
                        paths[i] = ((DS_SELECTION)Marshal.PtrToStructure(item, typeof(DS_SELECTION))).pwzADsPath;
                    return paths;
                }
                finally
                {
                    NativeMethods.GlobalUnlock(medium.unionmember);
                }
            }
            finally
            {
                ReleaseStgMedium(ref medium);
            }
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern uint RegisterClipboardFormat(string lpszFormat);

        [DllImport("ole32.dll")]
        private static extern void ReleaseStgMedium(ref STGMEDIUM pmedium);

        /// <summary>
        /// The methods must stay in the native interface's order because COM calls them by slot;
        /// Initialize has no PreserveSig, so a failing HRESULT from it is thrown.
        /// </summary>
        [ComImport]
        [Guid("0C87E64E-3B7A-11D2-B9E0-00C04FD8DBF7")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IDsObjectPicker
        {
            void Initialize(ref DSOP_INIT_INFO pInitInfo);

            [PreserveSig]
            int InvokeDialog(IntPtr hwndParent, out IDataObject lpDataObject);
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DSOP_INIT_INFO
        {
            public uint cbSize;
            public string pwzTargetComputer;
            public uint cDsScopeInfos;
            public IntPtr aDsScopeInfos;
            public uint flOptions;
            public uint cAttributesToFetch;
            public IntPtr apwzAttributeNames;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DSOP_SCOPE_INIT_INFO
        {
            public uint cbSize;
            public uint flType;
            public uint flScope;
            public DSOP_FILTER_FLAGS FilterFlags;
            public string pwzDcName;
            public string pwzADsPath;
            public int hr;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct DSOP_FILTER_FLAGS
        {
            public DSOP_UPLEVEL_FILTER_FLAGS Uplevel;
            public uint flDownlevel;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct DSOP_UPLEVEL_FILTER_FLAGS
        {
            public uint flBothModes;
            public uint flMixedModeOnly;
            public uint flNativeModeOnly;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DS_SELECTION
        {
            public string pwzName;
            public string pwzADsPath;
            public string pwzClass;
            public string pwzUPN;
            public IntPtr pvarFetchedAttributes;
            public uint flScopeType;
        }
    }
}
