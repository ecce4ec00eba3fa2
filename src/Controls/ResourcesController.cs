/*
 * Reads a named string from this assembly's "<assembly name>.messages" resources and gives a
 * placeholder when the lookup throws.
 */
using System;
using System.Reflection;
using System.Resources;

namespace AutoMate.Plugins.ActiveDirectory.UI.Controls
{
    internal class ResourcesController
    {
        private ResourcesController()
        {

        }

        public static string GetMessageString(string name)
        {
            if (name == "")
                throw new ArgumentNullException("name");

            ResourceManager resourceManager = new ResourceManager(Assembly.GetExecutingAssembly().GetName().Name + ".messages", Assembly.GetExecutingAssembly());
            // A name that is not found makes GetString return null rather than throw, so the
            // placeholder is kept only for failures such as a null name.
            string value = "<Resource string not found>";
            try
            {
                value = resourceManager.GetString(name);
            }
            catch (Exception)
            { /* swallow */ }

            return value;
        }

    }
}
