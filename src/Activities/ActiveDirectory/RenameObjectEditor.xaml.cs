/*
 * Backs the editor pane for the activity that renames a directory object. Handlers wired in the
 * constructor load a RenameObjectBinder and the credentials on ActivityChanged. They require an
 * LDAP path, a new name and valid credentials on ActivityValidating. On ActivityChanging, they
 * write the binder's and credentials' values into the activity parameters. Binder is set only in
 * the ActivityChanged handler, and saving dereferences it. Two buttons fill the path from an
 * object picker or a container picker.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.UI.Controls;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Resources.Plugins.ActiveDirectory;

namespace AutoMate.Plugins.ActiveDirectory.UI.Activities.ActiveDirectory
{
    /// <summary>
    /// Interaction logic for RenameObjectEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(AutoMate.Plugins.ActiveDirectory.Activities.ActiveDirectory.RenameObjectActivity), AutowireBinder = true)]
    public partial class RenameObjectEditor : ActivityPropertyPane
    {
        #region Member Data

        /// <summary>
        /// Held in DataContext so the pane's WPF bindings resolve against it; the explicit cast
        /// throws if DataContext holds another non-null type.
        /// </summary>
        public RenameObjectBinder Binder
        {
            get { return (RenameObjectBinder)DataContext; }
            set { DataContext = value; }
        }
        #endregion
        public RenameObjectEditor()
            : base()
        {
            InitializeComponent();
            ActivityChanged += new ActivityChangedEventHandler(RenameObjectEditor_ActivityChanged);
            ActivityChanging += new ActivityChangingEventHandler(RenameObjectEditor_ActivityChanging);
            ActivityValidating += new ActivityValidateEventHandler(RenameObjectEditor_ActivityValidating);
        }
        #region Validation & Saving
        private void RenameObjectEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Begins invalid so each early return leaves the activity rejected; checks stop at the
            // first failure.
            args.IsValid = false;

            if (!Validate(txtLdap, !string.IsNullOrEmpty(txtLdap.Text), R.ErrorADMissingLdapPath)) return;
            if (!Validate(txtNewName, !string.IsNullOrEmpty(txtNewName.Text), R.ErrorADMissingNewName)) return;
            // Credentials are validated only once both the path and the new name are non-empty.
            if (!credentialsControl.Validate(this)) return;
            args.IsValid = true;
        }
        private void RenameObjectEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // save out the UI data objects
            Binder.Save(args.Parameters, this);

            // Shares args.Parameters with the binder's save above.
            credentialsControl.Save(args.Parameters, this.Action);
        }
        #endregion


        private void RenameObjectEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // The as cast gives null for a binder of another type, and that null is stored as
            // DataContext.
            Binder = args.Binder as RenameObjectBinder;

            // Setup the credentials control
            credentialsControl.Load(args.Parameters, this.Action);
            // Expands the object section each time an activity is loaded.
            expObject.IsExpanded = true;
        }
        private void btnSelectObject_Click(object sender, RoutedEventArgs e)
        {
            // Overwrites the path box with the object picker's result.
            txtLdap.Text = Utilities.GetObjectLdapPath();
        }

        private void btnSelectContainer_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the object picker, the container picker is passed ActionWindow.
            txtLdap.Text = Utilities.GetContainerLdapPath(ActionWindow);
        }

    }
}
