/*
 * Edits an object-exists activity through three events wired in the constructor. On load, the
 * activity's binder becomes the data context, the credentials section is filled and the object
 * section is expanded. On change, the binder and then the credentials are saved into the
 * activity's parameters. On validation, the LDAP path, the name and the credentials are checked in
 * that order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins.UI.WPF.Controls;

using AutoMate.Plugins.ActiveDirectory.Activities.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory;

using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Resources.Plugins.ActiveDirectory;

namespace AutoMate.Plugins.ActiveDirectory.UI.Activities.ActiveDirectory
{
    [ActivityPresentation(Presents = typeof(ObjectExistActivity), AutowireBinder = true)]
    public partial class ObjectExistEditor : ActivityPropertyPane
    {
        public ObjectExistEditor()
        {
            InitializeComponent();

            ActivityChanged += ObjectExistEditor_ActivityChanged;
            ActivityChanging += ObjectExistEditor_ActivityChanging;
            ActivityValidating += ObjectExistEditor_ActivityValidating;
        }

        public ObjectExistBinder Binder
        {
            // Typed view of DataContext, so the XAML bindings follow whichever binder is assigned;
            // a non-null DataContext of another type makes this cast throw.
            get { return (ObjectExistBinder)DataContext; }
            set { DataContext = value; }
        } 

        void ObjectExistEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Cleared first so that every early return below leaves the activity invalid; only
            // when all three checks pass is it set back to true.
            args.IsValid = false;

            if (!Validate(txtLdap, !String.IsNullOrEmpty(txtLdap.Text), R.ErrorADMissingLdapPath))
                return;

            if (!Validate(txtName, !String.IsNullOrEmpty(txtName.Text), R.ErrorADMissingName))
                return;

            if (!credentialsControl.Validate(this))
                return;

            args.IsValid = true;
        }

        void ObjectExistEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            Binder.Save(args.Parameters, this);
            credentialsControl.Save(args.Parameters, Action);
        }

        void ObjectExistEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // The as cast yields null if args.Binder is not an ObjectExistBinder, leaving the pane
            // with no data context.
            Binder = args.Binder as ObjectExistBinder;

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
