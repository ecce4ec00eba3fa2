/*
 * Backs the editor pane for a modify-user activity, with a ModifyUserBinder as DataContext. The
 * binder's UserAction decides which fields are required: a new username for ManageContactDetail
 * and a new password for ResetPassword. An LDAP path and valid credentials are required for every
 * action. The password sits in a password box, and its value is copied by hand to and from
 * Binder.ResetPassword, only for ResetPassword.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins;
using AutoMate.Plugins.ActiveDirectory.Activities.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.Actions;
using AutoMate.Plugins.ActiveDirectory.Actions.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.Data;
using AutoMate.Plugins.UI;
using AutoMate.Resources.Plugins.ActiveDirectory;

namespace AutoMate.Plugins.ActiveDirectory.UI.Activities.ActiveDirectory
{
    /// <summary>
    /// Interaction logic for ModifyUserEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(ModifyUserActivity), AutowireBinder = true)]
    public partial class ModifyUserEditor
    {
        public ModifyUserEditor() : base()
        {
            InitializeComponent();
            ActivityChanged += ModifyUserEditor_ActivityChanged;
            ActivityChanging += ModifyUserEditor_ActivityChanging;
            ActivityValidating += ModifyUserEditor_ActivityValidating;
        }

        public ModifyUserBinder Binder
        {
            get { return (ModifyUserBinder)DataContext; }
            set { DataContext = value; }
        }

        private void ModifyUserEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;

            if (!Validate(txtLdap, !string.IsNullOrEmpty(txtLdap.Text), R.ErrorADMissingLdapPath)) return;
            // The two action checks are separate ifs, so at most the one matching the current
            // UserAction applies. Other actions need only the path and the credentials.
            if (Binder.UserAction == UserAction.ManageContactDetail)
            {
                if (!Validate(txtNewUsername, !string.IsNullOrEmpty(txtNewUsername.Text), R.ErrorADMissingUsername)) return;
            }
            if (Binder.UserAction == UserAction.ResetPassword)
            {
                if (!Validate(txtNewPassword, !string.IsNullOrEmpty(txtNewPassword.Password), R.ErrorADMissingPassword)) return;
            }

            if (!credentialsControl.Validate(this)) return;

            args.IsValid = true;
        }

        private void ModifyUserEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // For other actions the binder's ResetPassword is left as it was, and whatever is
            // typed in the box is not saved. The copy must come before Binder.Save so that the
            // password reaches the parameters.
            if (Binder.UserAction == UserAction.ResetPassword)
            {
                Binder.ResetPassword = txtNewPassword.Password;
            }

            Binder.Save(args.Parameters, this);
            credentialsControl.Save(args.Parameters, Action);
        }

        private void ModifyUserEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // The binder is installed before the UserAction check below, which reads it through
            // DataContext.
            Binder = args.Binder as ModifyUserBinder;

            // The reverse copy on load also happens only for ResetPassword. For other actions the
            // password box is emptied, so no password is left from an activity edited before.
            if (Binder.UserAction == UserAction.ResetPassword)
            {
                txtNewPassword.Password = Binder.ResetPassword;
            }
            else
            {
                txtNewPassword.Password = string.Empty;
            }

            credentialsControl.Load(args.Parameters, Action);
            expObject.IsExpanded = true;
        }

        private void btnSelectUser_Click(object sender, RoutedEventArgs e)
        {
            // Only the last returned path is kept in the field. When the picker returns none, the
            // field keeps its old text.
            foreach (var ldapPath in Utilities.GetUsersLdapPath(false))
            {
                txtLdap.Text = ldapPath;
            }
        }
    }
}
