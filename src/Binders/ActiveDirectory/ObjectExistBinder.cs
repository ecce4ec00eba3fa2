using AutoMate.Plugins.ActiveDirectory.Actions;

namespace AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory
{
    /// <summary>
    /// The inputs of ObjectExistEditor, saved in the step's parameters under the property names.
    /// </summary>
    public class ObjectExistBinder : CredentialBinder
    {
        public string Ldap { get; set; } = string.Empty;

        public ObjectPropertyType ObjectType { get; set; }

        public string Name { get; set; } = string.Empty;
    }
}
