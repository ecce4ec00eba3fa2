/*
 * Backs the editor pane for a create-object activity, moving its settings between the pane and a
 * CreateObjectBinder held as the DataContext. On ActivityChanged the binder is installed and the
 * credentials are loaded. On ActivityValidating the LDAP path, the name and the credentials are
 * checked. On ActivityChanging the binder and then the credentials control write into the same
 * parameters. A button fills the LDAP path from a container picker.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins;
using AutoMate.Plugins.ActiveDirectory.Activities.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.Binders;
using AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory;
using AutoMate.Plugins.UI;
using AutoMate.Resources.Plugins.ActiveDirectory;

namespace AutoMate.Plugins.ActiveDirectory.UI.Activities.ActiveDirectory
{
    /// <summary>
    /// SDK Note: uses WPF Controls
    /// </summary>
    [ActivityPresentation(Presents = typeof(CreateObjectActivity), AutowireBinder = true)]
    public partial class CreateObjectEditor
    {
        public CreateObjectEditor() : base()
        {
            InitializeComponent();
            ActivityChanged += CreateObjectEditor_ActivityChanged;
            ActivityChanging += CreateObjectEditor_ActivityChanging;
            ActivityValidating += CreateObjectEditor_ActivityValidating;
        }

        public CreateObjectBinder Binder
        {
            get { return (CreateObjectBinder)DataContext; }
            set { DataContext = value; }
        }

        private void CreateObjectEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts as invalid so that every early return below leaves it false. The checks run
            // in order and stop at the first failure, so a missing path is reported before a
            // missing name.
            args.IsValid = false;

            if (!Validate(txtLdap, !string.IsNullOrEmpty(txtLdap.Text), R.ErrorADMissingLdapPath)) return;
            if (!Validate(txtName, !string.IsNullOrEmpty(txtName.Text), R.ErrorADMissingName)) return;

            if (!credentialsControl.Validate(this)) return;
            
            args.IsValid = true;
        }

        private void CreateObjectEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            Binder.Save(args.Parameters, this);
            credentialsControl.Save(args.Parameters, Action);
        }

        private void CreateObjectEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // Setting DataContext rebinds the XAML controls to this binder. It must come first,
            // since the Binder getter reads DataContext.
            Binder = args.Binder as CreateObjectBinder;
            credentialsControl.Load(args.Parameters, Action);
            expObject.IsExpanded = true;
        }

        private void btnSelectContainer_Click(object sender, RoutedEventArgs e)
        {
            txtLdap.Text = Utilities.GetContainerLdapPath(ActionWindow);
        }
    }
}
