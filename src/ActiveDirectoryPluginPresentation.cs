/*
 * An empty AmPresentation whose attributes tie ActiveDirectoryPlugin to WpfUi and expose the class
 * to COM under a fixed GUID.
 */
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using System;
using System.Runtime.InteropServices;

namespace AutoMate.Plugins.ActiveDirectory.UI
{
    [Guid("0F7AF091-A4B7-40C0-97FE-2EFBD33DC359")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Plugin(DefinedBy = typeof(ActiveDirectoryPlugin))]
    [PluginPresentation(Ui = typeof(WpfUi))]
    public class ActiveDirectoryPluginPresentation : AmPresentation
    {
    }
}
