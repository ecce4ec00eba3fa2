// Stand-in for the host SDK's step parameters and binder base class: the host program and its SDK
// are not available here. Only the members that the plug-in calls are written.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace AutoMate.Plugins
{
    /// <summary>
    /// A step's parameters: each parameter name maps to its string value.
    /// </summary>
    public class AmlParam : Dictionary<string, string>
    {
    }

    /// <summary>
    /// Base class of the activity binders. Load and Save copy the public read/write properties of
    /// type string, bool, int and enum to and from the parameter of the same name.
    /// </summary>
    public class ActivityBinder
    {
        public virtual void Load(AmlParam p)
        {
            foreach (PropertyInfo property in GetCopiedProperties())
            {
                string value;
                if (!p.TryGetValue(property.Name, out value))
                    continue;

                Type type = property.PropertyType;
                if (type == typeof(string))
                    property.SetValue(this, value);
                else if (type.IsEnum)
                    property.SetValue(this, Enum.Parse(type, value, true));
                else
                    property.SetValue(this, Convert.ChangeType(value, type));
            }
        }

        /// <summary>
        /// The pane is typed object so that binders load without the UI framework.
        /// </summary>
        public virtual void Save(AmlParam p, object pane)
        {
            foreach (PropertyInfo property in GetCopiedProperties())
            {
                object value = property.GetValue(this);
                p[property.Name] = value == null ? string.Empty : value.ToString();
            }
        }

        private IEnumerable<PropertyInfo> GetCopiedProperties()
        {
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = property.PropertyType;
                if (property.CanRead && property.CanWrite &&
                    (type == typeof(string) || type == typeof(bool) || type == typeof(int) || type.IsEnum))
                    yield return property;
            }
        }
    }
}
