/*
 * Shows the native Active Directory container browser through DsBrowseForContainerW and keeps what
 * the user picked. ShowDialog fills a DSBrowseInfo from Caption, Title and RootPath and calls the
 * native function. On success it stores the chosen path, that path's first component from
 * CalcOUName, and the root path read back from the structure. SelectedPath and SelectedName are
 * reset to empty on each call, so they stay empty after a cancelled dialog.
 */
using System;
using System.Runtime.InteropServices;

namespace AutoMate.Plugins.ActiveDirectory.UI.Controls
{
    public sealed class ContainerPicker
    {
        private const Int32 DSBI_ENTIREDIRECTORY = 0x00090000;
        private const Int32 MAX_PATH = 256;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DSBrowseInfo
        {
            public Int32 structSize;
            public IntPtr dlgOwner;
            public String dlgCaption;
            public String treeViewTitle;
            public IntPtr rootPath;
            public String path;
            public Int32 pathSize;
            public Int32 flags;
            public IntPtr callback;
            public IntPtr lParam;
            public int returnFormat;
            public String userName;
            public String password;
            public String objectClass;
            public Int32 objectClassSize;
        }

        [DllImport("dsuiext.dll", CharSet = CharSet.Unicode)]
        private static extern Int32 DsBrowseForContainerW(ref DSBrowseInfo info);

        public ContainerPicker()
        {
            this.Caption = "Browse for container";
            this.Title = "Select a container:";
        }

        public String Caption { get; set; }
        public String Title { get; set; }
        public String RootPath { get; set; }

        public String SelectedPath { get; private set; }
        public String SelectedName { get; private set; }

        public bool? ShowDialog(IntPtr handle)
        {
            this.SelectedPath = String.Empty;
            this.SelectedName = String.Empty;

            DSBrowseInfo info = new DSBrowseInfo();
            info.structSize = Marshal.SizeOf(info);
            info.dlgOwner = handle;
            info.dlgCaption = this.Caption;
            info.treeViewTitle = this.Title;
            if (this.RootPath != null)
                info.rootPath = Marshal.StringToHGlobalAuto(this.RootPath);
            // This is a 256-character buffer for the native call to write the selected path into,
            // and pathSize tells it that capacity.
            info.path = new String(new char[MAX_PATH]);
            info.pathSize = MAX_PATH;
            info.flags = DSBI_ENTIREDIRECTORY;

            int status = DsBrowseForContainerW(ref info);
            bool? retval = false;
            // Only a status of 1 counts as a selection; any other status, a cancel included,
            // leaves retval false, so this method never returns null.
            if (status == 1)
            {
                retval = true;
                this.SelectedPath = info.path;
                this.SelectedName = CalcOUName(this.SelectedPath);
                this.RootPath = Marshal.PtrToStringAuto(info.rootPath);
            }
            // The copy of the root path made above is freed; with no root path this does nothing.
            Marshal.FreeHGlobal(info.rootPath);

            return retval;
        }

        private static string CalcOUName(String ou)
        {
            int i = 0;

            do
            {
                i = ou.IndexOf(",", i + 1);
            } while (i > 0 && ou[i - 1] == '\\');

            if (i > 0)
                ou = ou.Substring(0, i);

            return ou;
        }
    }
}
