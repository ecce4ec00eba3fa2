/*
 * Backs the editor pane for a move-object activity, with a MoveObjectBinder as DataContext. It
 * keeps two LDAP fields, one for the object to move and one for the container to move it into.
 * Validation requires both fields and then valid credentials, in that order. Loading installs the
 * binder and the credentials, and saving writes the binder and then the credentials into the same
 * parameters.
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
    [ActivityPresentation(Presents = typeof(MoveObjectActivity), AutowireBinder = true)]
    public partial class MoveObjectEditor
    {
        public MoveObjectEditor() : base()
        {
            InitializeComponent();
            ActivityChanged += MoveObjectEditor_ActivityChanged;
            ActivityChanging += MoveObjectEditor_ActivityChanging;
            ActivityValidating += MoveObjectEditor_ActivityValidating;
        }

        public MoveObjectBinder Binder
        {
            get { return (MoveObjectBinder)DataContext; }
            set { DataContext = value; }
        }

        private void MoveObjectEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Marked invalid up front so that each early return below fails the activity. A
            // missing source path is reported before a missing target.
            args.IsValid = false;

            if (!Validate(txtLdap, !string.IsNullOrEmpty(txtLdap.Text), R.ErrorADMissingLdapPath)) return;
            if (!Validate(txtMoveLdap, !string.IsNullOrEmpty(txtMoveLdap.Text), R.ErrorADMissingMoveLdap)) return;

            if (!credentialsControl.Validate(this)) return;
            
            args.IsValid = true;
        }

        private void MoveObjectEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            Binder.Save(args.Parameters, this);
            credentialsControl.Save(args.Parameters, Action);
        }

        private void MoveObjectEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            Binder = args.Binder as MoveObjectBinder;
            credentialsControl.Load(args.Parameters, Action);
            expObject.IsExpanded = true;
        }

        private void btnSelectObject_Click(object sender, RoutedEventArgs e)
        {
            txtLdap.Text = Utilities.GetObjectLdapPath();
        }

        private void btnSelectContainer_Click(object sender, RoutedEventArgs e)
        {
            // This button and the object button both fill the source field, so the last choice
            // wins. Only the button below writes the target field.
            txtLdap.Text = Utilities.GetContainerLdapPath(ActionWindow);
        }

        private void btnMoveSelectContainer_Click(object sender, RoutedEventArgs e)
        {
            // Fills the target container for the move, passing ActionWindow to the picker the same
            // way the source picker does.
            txtMoveLdap.Text = Utilities.GetContainerLdapPath(ActionWindow);
        }
    }
}
