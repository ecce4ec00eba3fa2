namespace AutoMate.Plugins.ActiveDirectory.Actions
{
    /// <summary>
    /// The action whose icons ActiveDirectoryPresentation supplies.
    /// </summary>
    public class ActiveDirectoryAction
    {
    }
}
