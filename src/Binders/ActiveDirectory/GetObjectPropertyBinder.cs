using AutoMate.Plugins.ActiveDirectory.Actions;

namespace AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory
{
    /// <summary>
    /// The inputs of GetObjectPropertyEditor, saved in the step's parameters under the property names.
    /// </summary>
    public class GetObjectPropertyBinder : CredentialBinder
    {
        public string Ldap { get; set; } = string.Empty;

        public string PropertyName { get; set; } = string.Empty;

        public ObjectPropertyType ObjectType { get; set; }

        public string ResultVariable { get; set; } = string.Empty;
    }
}
