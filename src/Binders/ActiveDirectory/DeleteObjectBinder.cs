namespace AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory
{
    /// <summary>
    /// The inputs of DeleteObjectEditor, saved in the step's parameters under the property names.
    /// </summary>
    public class DeleteObjectBinder : CredentialBinder
    {
        public string Ldap { get; set; } = string.Empty;
    }
}
