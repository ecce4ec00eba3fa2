/*
 * Backs the editor pane for a modify-group activity, with a ModifyGroupBinder as DataContext and a
 * grid of member rows kept apart from the binder while editing. On load the binder's UserAttribute
 * items are copied into the grid. On save the grid's rows are copied back before the binder and
 * the credentials write the parameters. Validation requires a group LDAP path, a new name for
 * EditMembership and valid credentials. Buttons fill the group path and append picked users to the
 * grid.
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
    /// SDK Note: uses WPF Controls
    /// </summary>
    [ActivityPresentation(Presents = typeof(ModifyGroupActivity), AutowireBinder=true)]
    public partial class ModifyGroupEditor
    {
        public ModifyGroupEditor() : base()
        {
            InitializeComponent();
            // Gives the grid a reference to this pane, set once before any activity is loaded.
            userLdapDataGrid.ParentPropertyPane = this;
            ActivityChanged += ModifyGroupEditor_ActivityChanged;
            ActivityChanging += ModifyGroupEditor_ActivityChanging;
            ActivityValidating += ModifyGroupEditor_ActivityValidating;
        }

        public ModifyGroupBinder Binder
        {
            get { return (ModifyGroupBinder)DataContext; }
            set { DataContext = value; }
        }

        private void ModifyGroupEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;

            if (!Validate(txtLdap, !string.IsNullOrEmpty(txtLdap.Text), R.ErrorADMissingLdapPath)) return;
            // The new-name field is checked only for the EditMembership action. For any other
            // action an empty name passes.
            if (Binder.GroupAction == GroupAction.EditMembership)
            {
                if (!Validate(txtNewName, !string.IsNullOrEmpty(txtNewName.Text), R.ErrorADMissingNewName)) return;
            }

            if (!credentialsControl.Validate(this)) return;
            
            args.IsValid = true;
        }

        private void ModifyGroupEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // Clearing first makes UserAttribute mirror the grid exactly, so rows removed in the
            // grid drop out and kept rows are not added twice. This copy must come before
            // Binder.Save so that the saved parameters carry the current rows.
            Binder.UserAttribute.Clear();
            foreach (var item in userLdapDataGrid.UserLdapCollection)
                Binder.UserAttribute.Add(item);

            Binder.Save(args.Parameters, this);
            credentialsControl.Save(args.Parameters, Action);
        }

        private void ModifyGroupEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            Binder = args.Binder as ModifyGroupBinder;
            credentialsControl.Load(args.Parameters, Action);

            // The grid is reset on every load, so it holds only the loaded binder's members and
            // no rows are left from an activity edited before.
            userLdapDataGrid.Reset();
            if (Binder.UserAttribute.Count > 0)
            {
                foreach (var item in Binder.UserAttribute)
                    userLdapDataGrid.UserLdapCollection.Add(item);
            }

            expObject.IsExpanded = true;
        }

        private void btnSelectGroup_Click(object sender, RoutedEventArgs e)
        {
            txtLdap.Text = Utilities.GetGroupLdapPath();
        }

        private void btnAddUsers_Click(object sender, RoutedEventArgs e)
        {
            // Each picked path becomes a new User with only Ldap set and is appended after the
            // existing rows. Paths already in the grid are not filtered out, and an empty pick
            // adds nothing.
            foreach (var ldapPath in Utilities.GetUsersLdapPath(true))
            {
                var user = new User()
                {
                    Ldap = ldapPath,
                };
                userLdapDataGrid.UserLdapCollection.Add(user);
            }
        }
    }
}
