namespace AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory
{
    /// <summary>
    /// The inputs of MoveObjectEditor, saved in the step's parameters under the property names.
    /// </summary>
    public class MoveObjectBinder : CredentialBinder
    {
        public string Ldap { get; set; } = string.Empty;

        public string MoveLdap { get; set; } = string.Empty;
    }
}
