using AutoMate.Plugins.ActiveDirectory.Actions.ActiveDirectory;

namespace AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory
{
    /// <summary>
    /// The inputs of CreateGroupEditor, saved in the step's parameters under the property names.
    /// </summary>
    public class CreateGroupBinder : CredentialBinder
    {
        public string Ldap { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public string DisplayName { get; set; } = string.Empty;

        public string Desc { get; set; } = string.Empty;

        public GroupType GroupType { get; set; }

        public GroupScope GroupScope { get; set; }
    }
}
