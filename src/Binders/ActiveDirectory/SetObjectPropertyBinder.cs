using AutoMate.Plugins.ActiveDirectory.Actions;

namespace AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory
{
    /// <summary>
    /// The inputs of SetObjectPropertyEditor, saved in the step's parameters under the property names.
    /// </summary>
    public class SetObjectPropertyBinder : CredentialBinder
    {
        public string Ldap { get; set; } = string.Empty;

        public string PropertyName { get; set; } = string.Empty;

        public ObjectPropertyType ObjectType { get; set; }

        public string PropertyValue { get; set; } = string.Empty;
    }
}
