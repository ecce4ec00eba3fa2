using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.Data;
using AutoMate.Plugins.ActiveDirectory.UI.Controls;
using Xunit;

namespace AutoMate.Plugins.ActiveDirectory.UI.Tests
{
    /// <summary>
    /// WPF ignores a binding whose path names no property, so these read the views' XAML and check
    /// each binding against the binder that the view's DataContext holds.
    /// </summary>
    public class ViewBindingTests
    {
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// Views are read from a Views folder next to the test assembly, so the .xaml files must be
        /// copied to the output; if the folder is absent, GetFiles throws.
        /// </summary>
        public static IEnumerable<object[]> Views()
        {
            return Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Views"), "*.xaml")
                .Select(path => new object[] { Path.GetFileName(path) });
        }

        private static XDocument Load(string view)
        {
            return XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Views", view));
        }

        /// <summary>
        /// By convention, XEditor.xaml binds to XBinder; the two shared views are mapped by hand.
        /// With throwOnError true, a view that breaks the convention fails with TypeLoadException.
        /// </summary>
        private static Type BinderOf(string view)
        {
            string name = Path.GetFileNameWithoutExtension(view);
            if (name == "CredentialsControl")
                return typeof(CredentialBinder);
            if (name == "LdapDataGrid")
                return typeof(User);
            return typeof(CredentialBinder).Assembly.GetType(typeof(CredentialBinder).Namespace + "." + name.Replace("Editor", "Binder"), true);
        }

        private static string BindingPath(XAttribute attribute)
        {
            // Only the form "{Binding Name..." is read, and only its first path segment: "{Binding
            // A.B}" gives "A", and "{Binding Path=A}" gives "Path". Bindings written as elements
            // are not seen.
            Match match = attribute == null ? Match.Empty : Regex.Match(attribute.Value, @"^\{Binding (\w+)");
            return match.Success ? match.Groups[1].Value : null;
        }

        [Theory]
        [MemberData(nameof(Views))]
        public void EveryBindingNamesAPropertyOfTheViewsBinder(string view)
        {
            Type binder = BinderOf(view);

            foreach (XAttribute attribute in Load(view).Descendants().Attributes())
            {
                string path = BindingPath(attribute);
                if (path != null)
                    Assert.True(binder.GetProperty(path) != null, view + ": " + binder.Name + " has no " + path);
            }
        }

        [Theory]
        [MemberData(nameof(Views))]
        public void EveryInputIsBoundExceptThePasswordBoxes(string view)
        {
            // Inputs are recognized by a txt, cmb or chb name prefix, so an unnamed or otherwise
            // named input is skipped. The password boxes are left out because this test expects
            // them to have no binding.
            var inputs = Load(view).Descendants()
                .Where(element => Regex.IsMatch((string)element.Attribute(Xaml + "Name") ?? string.Empty, "^(txt|cmb|chb)"))
                .Where(element => element.Name.LocalName != "CredentialPasswordBox");

            foreach (XElement input in inputs)
            {
                var paths = input.Attributes().Select(BindingPath).Where(path => path != null);
                Assert.True(paths.Any(), view + ": " + (string)input.Attribute(Xaml + "Name") + " is not bound");
            }
        }

        [Theory]
        [MemberData(nameof(Views))]
        public void EnumCombosListTheValuesOfTheBoundProperty(string view)
        {
            Type binder = BinderOf(view);
            // Every element with SelectedItem must have an ItemsSource of the form
            // "...ComboItems.Name}"; otherwise the property lookup gives null and the test throws
            // instead of failing its assert.
            var combos = Load(view).Descendants().Where(element => element.Attribute("SelectedItem") != null);

            foreach (XElement combo in combos)
            {
                string items = Regex.Match((string)combo.Attribute("ItemsSource"), @"ComboItems\.(\w+)\}").Groups[1].Value;
                var values = (Array)typeof(ComboItems).GetProperty(items, BindingFlags.Public | BindingFlags.Static).GetValue(null);

                // The array's element type must equal the bound property's type exactly.
                Assert.Equal(binder.GetProperty(BindingPath(combo.Attribute("SelectedItem"))).PropertyType, values.GetType().GetElementType());
            }
        }
    }
}
