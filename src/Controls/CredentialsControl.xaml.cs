/*
 * A WPF control for choosing an authentication type and entering a username and password, bound to
 * a CredentialBinder through its DataContext. Load and Save copy the password box to and from the
 * binder instead of binding it, and Validate checks only the fields that the chosen type needs.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Windows.Controls;
using AutoMate.Plugins;
using AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Resources.Plugins.ActiveDirectory;

namespace AutoMate.Plugins.ActiveDirectory.UI.Controls
{
    /// <summary>
    /// Interaction logic for CredentialsControl.xaml
    /// </summary>
    public partial class CredentialsControl : UserControl
    {
        public CredentialsControl()
        {
            this.InitializeComponent();

            this.cmbAuthType.ItemsSource = GetAuthenticationTypes();
        }

        /// <summary>
        /// This casts the DataContext, so a CredentialBinder must be set before Load or Save is
        /// called.
        /// </summary>
        public CredentialBinder Binder
        {
            get { return (CredentialBinder)(this.DataContext); }
            set { this.DataContext = value; }
        }

        public void Load(AmlParam p, ActionPresentation actionPresentation)
        {
            this.txtPassword.Password = Binder.UserPassword;
        }

        public void Save(AmlParam p, ActionPresentation actionPresentation)
        {
            Binder.UserPassword = this.txtPassword.Password;
            // The editors save their binder before calling this, so the password goes into the
            // parameters here as well.
            p[nameof(CredentialBinder.UserPassword)] = Binder.UserPassword;

        }

        public bool Validate(ActivityPropertyPane propertyPane)
        {
            if (!propertyPane.Validate(cmbAuthType, !String.IsNullOrEmpty(cmbAuthType.Text), R.ErrorADMissingAuthType))
                return false;

            // Only the "Default" type, matched ignoring case, may leave the username and password
            // empty; validation stops at the first check that fails.
            if (!cmbAuthType.Text.Equals("Default", StringComparison.OrdinalIgnoreCase))
            {
                if (!propertyPane.Validate(txtUsername, !string.IsNullOrEmpty(txtUsername.Text), R.ErrorADMissingUsername))
                    return false;
                if (!propertyPane.Validate(txtPassword, !string.IsNullOrEmpty(txtPassword.Password), R.ErrorADMissingPassword))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Lists "Default" ahead of every name in the System.DirectoryServices AuthenticationTypes
        /// enum; these are the choices cmbAuthType offers.
        /// </summary>
        public static IEnumerable<string> GetAuthenticationTypes()
        {
            yield return "Default";
            foreach (var name in Enum.GetNames(typeof(AuthenticationTypes)))
                yield return name;
        }


    }
}
