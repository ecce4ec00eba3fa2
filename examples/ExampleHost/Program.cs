/*
 * Runs the plug-in's presentations and editors from the command line. Every type lookup goes
 * through LoadableTypes over the plug-in assembly, so types that fail to load are skipped.
 * EditStep finds the editor from its ActivityPresentationAttribute, fills an AmlParam from the
 * arguments, and builds and loads the matching binder when the attribute asks for one. It then
 * shows the editor and prints the parameters, returning 1 for an unknown activity, a malformed
 * pair or a cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using AutoMate.Plugins;
using AutoMate.Plugins.ActiveDirectory.Actions;
using AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.UI;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;

namespace ExampleHost
{
    /// <summary>
    /// Does the host's part. With no arguments it prints what the plug-in's presentations give;
    /// with an activity name and Name=Value pairs it opens that activity's editor on a step with
    /// those parameters and, on OK, prints the parameters that the editor saved.
    /// </summary>
    internal static class Program
    {
        private static readonly Assembly Plugin = typeof(ActiveDirectoryPluginPresentation).Assembly;

        /// <summary>
        /// WPF windows such as the ActionEditor that EditStep shows need a single-threaded
        /// apartment.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                PrintPresentations();
                return 0;
            }

            // For example, 'CreateUser Ldap=X FirstName=Y' looks for the editor of
            // CreateUserActivity with Ldap and FirstName set.
            return EditStep(args[0], args.Skip(1));
        }

        private static void PrintPresentations()
        {
            Type presentation = new ActiveDirectoryPluginPresentation().GetType();
            Console.WriteLine("Plugin: " + presentation.GetCustomAttribute<PluginAttribute>().DefinedBy.FullName);
            Console.WriteLine("UI: " + presentation.GetCustomAttribute<PluginPresentationAttribute>().Ui.FullName);

            ActionPresentation action = CreateActionPresentation();
            Console.WriteLine("Action: " + action.GetType().FullName);
            PrintSize("ActionIcon16", action.ActionIcon16);
            PrintSize("ActionIcon32", action.ActionIcon32);
            PrintSize("ActionIcon48", action.ActionIcon48);
            PrintSize("ActionIcon64", action.ActionIcon64);
            PrintSize("ActionIconCombo", action.ActionIconCombo);
        }

        private static void PrintSize(string name, Icon icon)
        {
            Console.WriteLine("{0}: {1}x{2}", name, icon.Width, icon.Height);
        }

        private static int EditStep(string activity, IEnumerable<string> pairs)
        {
            Type editorType = null;
            ActivityPresentationAttribute presents = null;
            foreach (Type type in LoadableTypes())
            {
                presents = type.GetCustomAttribute<ActivityPresentationAttribute>();
                // Only the presented type's simple name is compared, so the namespace is ignored
                // and the first matching type wins; presents keeps the matching attribute for the
                // AutowireBinder check below.
                if (presents != null && presents.Presents.Name == activity + "Activity")
                {
                    editorType = type;
                    break;
                }
            }

            if (editorType == null)
            {
                Console.Error.WriteLine("No editor presents " + activity + "Activity.");
                return 1;
            }

            var parameters = new AmlParam();
            foreach (string pair in pairs)
            {
                // Splits at the first '=', so 'Filter=(cn=x)' gives the name Filter and the value
                // (cn=x); a pair that starts with '=' gives an empty name.
                int split = pair.IndexOf('=');
                if (split < 0)
                {
                    Console.Error.WriteLine("Not a Name=Value pair: " + pair);
                    return 1;
                }

                parameters[pair.Substring(0, split)] = pair.Substring(split + 1);
            }

            ActivityBinder binder = null;
            if (presents.AutowireBinder)
            {
                // The binder is found by convention: CreateUser becomes CreateUserBinder in
                // CredentialBinder's namespace, and GetType's true argument makes a missing binder
                // throw instead of returning null.
                string binderName = typeof(CredentialBinder).Namespace + "." + activity + "Binder";
                binder = (ActivityBinder)Activator.CreateInstance(Plugin.GetType(binderName, true));
                binder.Load(parameters);
            }

            var pane = (ActivityPropertyPane)Activator.CreateInstance(editorType);
            var editor = new ActionEditor(pane, CreateActionPresentation(), binder, parameters);
            // ShowDialog returns a nullable bool, so both false and null count as cancelled.
            if (editor.ShowDialog() != true)
            {
                Console.Error.WriteLine("Cancelled.");
                return 1;
            }

            foreach (KeyValuePair<string, string> parameter in parameters)
                Console.WriteLine(parameter.Key + "=" + parameter.Value);
            return 0;
        }

        private static ActionPresentation CreateActionPresentation()
        {
            // First throws if no loadable type presents ActiveDirectoryAction; the
            // null-conditional skips types that have no ActionPresentationAttribute.
            Type type = LoadableTypes().First(t => t.GetCustomAttribute<ActionPresentationAttribute>()?.Presents == typeof(ActiveDirectoryAction));
            return (ActionPresentation)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Without WPF (on Mono) the editors' types cannot load; the others still can.
        /// </summary>
        private static IEnumerable<Type> LoadableTypes()
        {
            try
            {
                return Plugin.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // The exception's Types array has null where a type failed to load, so only the
                // loaded ones are kept.
                return e.Types.Where(type => type != null);
            }
        }
    }
}
