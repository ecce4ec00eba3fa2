namespace AutoMate.Plugins.ActiveDirectory
{
    /// <summary>
    /// The plug-in that ActiveDirectoryPluginPresentation presents.
    /// </summary>
    public class ActiveDirectoryPlugin
    {
    }
}
