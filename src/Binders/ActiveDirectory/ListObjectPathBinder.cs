using AutoMate.Plugins.ActiveDirectory.Actions;

namespace AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory
{
    /// <summary>
    /// The inputs of ListObjectPathEditor, saved in the step's parameters under the property names.
    /// </summary>
    public class ListObjectPathBinder : CredentialBinder
    {
        public QueryType QueryMode { get; set; }

        public string Ldap { get; set; } = string.Empty;

        public ObjectPropertyType ObjectType { get; set; }

        public string Filter { get; set; } = string.Empty;

        public string CustomFilter { get; set; } = string.Empty;

        public string ADOQuery { get; set; } = string.Empty;

        public string Dataset { get; set; } = string.Empty;

        public string Timout { get; set; } = string.Empty;
    }
}
