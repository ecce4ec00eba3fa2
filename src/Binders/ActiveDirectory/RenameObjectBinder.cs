namespace AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory
{
    /// <summary>
    /// The inputs of RenameObjectEditor, saved in the step's parameters under the property names.
    /// </summary>
    public class RenameObjectBinder : CredentialBinder
    {
        public string Ldap { get; set; } = string.Empty;

        public string NewName { get; set; } = string.Empty;
    }
}
