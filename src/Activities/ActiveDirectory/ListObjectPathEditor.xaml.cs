/*
 * Backs the editor pane for the activity that lists object paths. The validation rules depend on
 * the binder's QueryMode. The constructor wires handlers that load a ListObjectPathBinder and
 * credentials on ActivityChanged, check inputs on ActivityValidating, and write both into the
 * activity parameters on ActivityChanging. Binder is assigned only in the ActivityChanged handler.
 * Validation and saving both read it, so they rely on that handler having run. A button fills the
 * LDAP path from a container picker.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.ActiveDirectory.Actions;
using AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.UI.Controls;
using AutoMate.Resources.Plugins.ActiveDirectory;

namespace AutoMate.Plugins.ActiveDirectory.UI.Activities.ActiveDirectory
{
    /// <summary>
    /// Interaction logic for ListObjectPathEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(AutoMate.Plugins.ActiveDirectory.Activities.ActiveDirectory.ListObjectPathActivity), AutowireBinder = true)]
    public partial class ListObjectPathEditor : ActivityPropertyPane
    {
        #region Member Data

        /// <summary>
        /// The binder is kept as DataContext so the pane's WPF bindings use it; the explicit cast
        /// throws if DataContext holds some other non-null type.
        /// </summary>
        public ListObjectPathBinder Binder
        {
            get { return (ListObjectPathBinder)DataContext; }
            set { DataContext = value; }
        }
        #endregion
        public ListObjectPathEditor()
            : base()
        {
            InitializeComponent();
            ActivityChanged += new ActivityChangedEventHandler(ListObjectPathEditor_ActivityChanged);
            ActivityChanging += new ActivityChangingEventHandler(ListObjectPathEditor_ActivityChanging);
            ActivityValidating += new ActivityValidateEventHandler(ListObjectPathEditor_ActivityValidating);
        }
        #region Validation & Saving
        private void ListObjectPathEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts invalid so every early return below leaves the activity rejected.
            args.IsValid = false;

            // The mode is read from the binder rather than from a control, so Binder must already
            // be set when validation runs.
            QueryType qType = Binder.QueryMode;

            // Query mode needs an LDAP path and the standard filter box.
            if(qType == QueryType.Query)
            {
                if (!Validate(txtLdap, !string.IsNullOrEmpty(txtLdap.Text), R.ErrorADMissingLdapPath)) return;
                if(!Validate(txtFilter, !string.IsNullOrEmpty(txtFilter.Text), R.ErrorADMissingFilter)) return;
            }
            else if(qType == QueryType.ADsiSearcher)
            {
                if (!Validate(txtLdap, !string.IsNullOrEmpty(txtLdap.Text), R.ErrorADMissingLdapPath)) return;
                if (!Validate(txtCustomFilter, !string.IsNullOrEmpty(txtCustomFilter.Text), R.ErrorADMissingCustomFilter)) return;
            }
            else
            {
                if (!Validate(txtADOQuery, !string.IsNullOrEmpty(txtADOQuery.Text), R.ErrorADMissingADOQuery)) return;
            }
            // The dataset name and the timeout are required in every mode; the timeout is checked
            // only for being non-empty.
            if (!Validate(txtDataset, !string.IsNullOrEmpty(txtDataset.Text), R.ErrorADMissingDataset)) return;
            if (!Validate(txtTimout, !string.IsNullOrEmpty(txtTimout.Text), R.ErrorADMissingTimeout)) return;
            // Credentials come last, so they are checked only after every mode-specific and shared
            // field passes.
            if (!credentialsControl.Validate(this)) return;

            args.IsValid = true;
        }
        private void ListObjectPathEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // save out the UI data objects
            Binder.Save(args.Parameters, this);

            // Binder and credentials write into the same args.Parameters collection.
            credentialsControl.Save(args.Parameters, this.Action);
        }
        #endregion


        private void ListObjectPathEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // A binder of another type makes the as cast yield null, which then becomes the
            // DataContext.
            Binder = args.Binder as ListObjectPathBinder;

            // Setup the credentials control
            credentialsControl.Load(args.Parameters, this.Action);
            // Opens the object section whenever an activity is loaded.
            expObject.IsExpanded = true;
        }

        private void btnSelectContainer_Click(object sender, RoutedEventArgs e)
        {
            // Replaces the typed path with the result of the container picker, which is given
            // ActionWindow.
            txtLdap.Text = Utilities.GetContainerLdapPath(ActionWindow);
        }

    }
}
