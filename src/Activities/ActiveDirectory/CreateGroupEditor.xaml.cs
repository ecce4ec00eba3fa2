/*
 * Edits a create-group activity through three events wired in the constructor. On load, the
 * activity's binder becomes the data context and the credentials section is filled. On change, the
 * binder and then the credentials are saved into the activity's parameters. On validation, the
 * LDAP path, the name and the credentials are checked in that order.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using AutoMate.Plugins.ActiveDirectory.Activities.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory;

using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Resources.Plugins.ActiveDirectory;
using AutoMate.Plugins.UI.WPF.Controls;

namespace AutoMate.Plugins.ActiveDirectory.UI.Activities.ActiveDirectory
{
    [ActivityPresentation(Presents = typeof(CreateGroupActivity), AutowireBinder = true)]
    public partial class CreateGroupEditor : ActivityPropertyPane
    {
        public CreateGroupEditor()
        {
            InitializeComponent();

            ActivityChanged += CreateGroupEditor_ActivityChanged;
            ActivityChanging += CreateGroupEditor_ActivityChanging;
            ActivityValidating += CreateGroupEditor_ActivityValidating;
        }
        
        public CreateGroupBinder Binder
        {
            // Typed view of DataContext, so the XAML bindings follow whichever binder is assigned;
            // a non-null DataContext of another type makes this cast throw.
            get { return (CreateGroupBinder)DataContext; }
            set { DataContext = value; }
        }

        void CreateGroupEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Each check returns at the first failure, so only one error is reported at a time,
            // and args.IsValid is set to true only after all three pass.
            if (!Validate(txtLdap, !String.IsNullOrEmpty(txtLdap.Text), R.ErrorADMissingLdapPath))
                return;

            if (!Validate(txtName, !String.IsNullOrEmpty(txtName.Text), R.ErrorADMissingName))
                return;

            if (!credentialsControl.Validate(this))
                return;

            args.IsValid = true;
        }

        void CreateGroupEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            Binder.Save(args.Parameters, this);
            credentialsControl.Save(args.Parameters, Action);
            
        }

        void CreateGroupEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // The as cast yields null if args.Binder is not a CreateGroupBinder, leaving the pane
            // with no data context.
            Binder = args.Binder as CreateGroupBinder;

            credentialsControl.Load(args.Parameters, Action);

            expObject.IsExpanded = true;
        }

        private void btnSelectContainer_Click(object sender, RoutedEventArgs e)
        {
            // Replaces the typed path with whatever the container picker returns.
            txtLdap.Text = Utilities.GetContainerLdapPath(ActionWindow);
        }
    }
}
