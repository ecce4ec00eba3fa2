using AutoMate.Plugins.ActiveDirectory.Actions;

namespace AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory
{
    /// <summary>
    /// The inputs of CreateObjectEditor, saved in the step's parameters under the property names.
    /// </summary>
    public class CreateObjectBinder : CredentialBinder
    {
        public string Ldap { get; set; } = string.Empty;

        public ObjectPropertyType ObjectType { get; set; }

        public string Name { get; set; } = string.Empty;
    }
}
