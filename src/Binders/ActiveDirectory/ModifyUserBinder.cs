using AutoMate.Plugins.ActiveDirectory.Actions.ActiveDirectory;

namespace AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory
{
    /// <summary>
    /// The inputs of ModifyUserEditor, saved in the step's parameters under the property names.
    /// </summary>
    public class ModifyUserBinder : CredentialBinder
    {
        public string Ldap { get; set; } = string.Empty;

        public UserAction UserAction { get; set; }

        public string NewUsername { get; set; } = string.Empty;

        public string ResetPassword { get; set; } = string.Empty;
    }
}
