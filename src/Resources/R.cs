/*
 * Holds the plug-in's user-facing validation messages as constants and loads its single action
 * icon from an embedded resource once, before the static field is first read.
 */
using System.Drawing;
using System.Reflection;

namespace AutoMate.Resources.Plugins.ActiveDirectory
{
    /// <summary>
    /// The plug-in's messages and icon.
    /// </summary>
    public static class R
    {
        /// <summary>
        /// These are const, so each assembly that uses one has the text copied in when it is
        /// compiled; changing a message means rebuilding those callers.
        /// </summary>
        public const string ErrorADMissingAuthType = "Select an authentication type.";
        public const string ErrorADMissingUsername = "Enter a user name.";
        public const string ErrorADMissingPassword = "Enter a password.";
        public const string ErrorADMissingLdapPath = "Enter an LDAP path.";
        public const string ErrorADMissingFirstName = "Enter a first name or a last name.";
        public const string ErrorADMissingUserLogon = "Enter a user logon name.";
        public const string ErrorADMissingUserPreLogon = "Enter a user logon name (pre-Windows 2000).";
        public const string ErrorADMissingName = "Enter a name.";
        public const string ErrorADMissingNewName = "Enter a new name.";
        public const string ErrorADMissingMoveLdap = "Enter the LDAP path of the destination container.";
        public const string ErrorADMissingPropertyName = "Enter a property name.";
        public const string ErrorADMissingPropertyValue = "Enter a property value.";
        public const string ErrorADMissingResultVariable = "Enter a variable to hold the result.";
        public const string ErrorADMissingFilter = "Enter a filter.";
        public const string ErrorADMissingCustomFilter = "Enter a custom filter.";
        public const string ErrorADMissingADOQuery = "Enter an ADO query.";
        public const string ErrorADMissingDataset = "Enter a dataset name.";
        public const string ErrorADMissingTimeout = "Enter a timeout.";

        /// <summary>
        /// The manifest name must match the embedded file exactly; if it does not,
        /// GetManifestResourceStream yields null and the Icon constructor throws while R's static
        /// fields are being set up.
        /// </summary>
        private static readonly Icon actionActiveDirectory =
            new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("AutoMate.Resources.Plugins.ActiveDirectory.ActionActiveDirectory.ico"));

        /// <summary>
        /// The action's icon with its 16, 32, 48 and 64 pixel images (a blank placeholder).
        /// </summary>
        public static Icon ActionActiveDirectory
        {
            // Every get returns the same Icon instance, so all callers share it.
            get { return actionActiveDirectory; }
        }
    }
}
