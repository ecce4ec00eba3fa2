/*
 * Holds the inputs of a new-user step as settable properties on top of the inherited credentials.
 * The strings start empty rather than null and the flags start false, so a binder that has not
 * been loaded still has a value for every property.
 */
namespace AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory
{
    /// <summary>
    /// The inputs of CreateUserEditor, saved in the step's parameters under the property names.
    /// </summary>
    public class CreateUserBinder : CredentialBinder
    {
        public string Ldap { get; set; } = string.Empty;

        /// <summary>
        /// R's ErrorADMissingFirstName message asks for a first name or a last name, so either of
        /// these two may be the filled one.
        /// </summary>
        public string FirstName { get; set; } = string.Empty;

        public string Initials { get; set; } = string.Empty;

        public string LastName { get; set; } = string.Empty;

        public string FullName { get; set; } = string.Empty;

        public string UserLogon { get; set; } = string.Empty;

        public string UserPreLogon { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public string Email { get; set; } = string.Empty;

        public bool MustChangePwd { get; set; }

        public bool CanNotChangePwd { get; set; }

        public bool PwdNeverExpires { get; set; }

        public bool AccountDisable { get; set; }

        public string Template { get; set; } = string.Empty;

        public bool CopyTemplateOU { get; set; }

        public bool CopyTemplateSecPerm { get; set; }
    }
}
