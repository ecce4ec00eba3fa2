/*
 * Backs the editor pane for a delete-object activity, with a DeleteObjectBinder as DataContext.
 * ActivityChanged installs the binder and loads the credentials. ActivityValidating requires an
 * LDAP path and valid credentials. ActivityChanging saves the binder and the credentials into the
 * same parameter set. Two picker buttons fill the single LDAP path field, one with an object path
 * and one with a container path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins;
using AutoMate.Plugins.ActiveDirectory.Activities.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.Actions.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory;
using AutoMate.Plugins.UI;
using AutoMate.Resources.Plugins.ActiveDirectory;

namespace AutoMate.Plugins.ActiveDirectory.UI.Activities.ActiveDirectory
{
    /// <summary>
    /// SDK Note: uses WPF Controls
    /// </summary>
    [ActivityPresentation(Presents = typeof(DeleteObjectActivity), AutowireBinder = true)]
    public partial class DeleteObjectEditor
    {
        public DeleteObjectEditor() : base()
        {
            InitializeComponent();
            ActivityChanged += DeleteObjectEditor_ActivityChanged;
            ActivityChanging += DeleteObjectEditor_ActivityChanging;
            ActivityValidating += DeleteObjectEditor_ActivityValidating;
        }

        public DeleteObjectBinder Binder
        {
            get { return (DeleteObjectBinder)DataContext; }
            set { DataContext = value; }
        }

        private void DeleteObjectEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Set to false first so that any failed check below returns with the activity marked
            // invalid. Only an LDAP path is required here, not a name.
            args.IsValid = false;

            if (!Validate(txtLdap, !string.IsNullOrEmpty(txtLdap.Text), R.ErrorADMissingLdapPath)) return;

            if (!credentialsControl.Validate(this)) return;
            
            args.IsValid = true;
        }

        private void DeleteObjectEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // The binder writes into args.Parameters before the credentials control adds its
            // values to the same set.
            Binder.Save(args.Parameters, this);
            credentialsControl.Save(args.Parameters, Action);
        }

        private void DeleteObjectEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            Binder = args.Binder as DeleteObjectBinder;
            credentialsControl.Load(args.Parameters, Action);
            expObject.IsExpanded = true;
        }

        private void btnSelectObject_Click(object sender, RoutedEventArgs e)
        {
            // Both picker buttons write the same field, so the later choice replaces the earlier
            // one, whether it was an object or a container.
            txtLdap.Text = Utilities.GetObjectLdapPath();
        }

        private void btnSelectContainer_Click(object sender, RoutedEventArgs e)
        {
            txtLdap.Text = Utilities.GetContainerLdapPath(ActionWindow);
        }
    }
}
