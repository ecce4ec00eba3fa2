/*
 * Backs the editor pane for the activity that reads one property of a directory object. The
 * constructor wires three handlers. ActivityChanged loads a GetObjectPropertyBinder and the
 * credentials. ActivityValidating checks the required fields. ActivityChanging writes the binder's
 * and credentials' values into the activity parameters. Only the ActivityChanged handler sets
 * Binder, so saving depends on that handler having run first. Buttons fill the LDAP path from
 * pickers, and the object type combo chooses which property names are offered.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.UI.Controls;
using AutoMate.Plugins.ActiveDirectory.Actions;
using AutoMate.Resources.Plugins.ActiveDirectory;

namespace AutoMate.Plugins.ActiveDirectory.UI.Activities.ActiveDirectory
{
    /// <summary>
    /// Interaction logic for GetObjectPropertyEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(AutoMate.Plugins.ActiveDirectory.Activities.ActiveDirectory.GetObjectPropertyActivity), AutowireBinder = true)]
    public partial class GetObjectPropertyEditor : ActivityPropertyPane
    {
        #region Member Data

        /// <summary>
        /// The binder lives in the pane's DataContext rather than a field, so the pane's WPF
        /// bindings resolve against the same object; the getter's explicit cast throws if
        /// DataContext holds a non-null object of another type.
        /// </summary>
        public GetObjectPropertyBinder Binder
        {
            get { return (GetObjectPropertyBinder)DataContext; }
            set { DataContext = value; }
        }
        #endregion
        public GetObjectPropertyEditor()
            : base()
        {
            InitializeComponent();
            ActivityChanged += new ActivityChangedEventHandler(GetObjectPropertyEditor_ActivityChanged);
            ActivityChanging += new ActivityChangingEventHandler(GetObjectPropertyEditor_ActivityChanging);
            ActivityValidating += new ActivityValidateEventHandler(GetObjectPropertyEditor_ActivityValidating);
        }
        #region Validation & Saving
        private void GetObjectPropertyEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts invalid so that any early return below leaves the activity rejected; checks
            // run top to bottom and stop at the first failing one, so later fields are not
            // examined.
            args.IsValid = false;

            if (!Validate(txtLdap, !string.IsNullOrEmpty(txtLdap.Text), R.ErrorADMissingLdapPath)) return;
            if (!Validate(txtPropertyName, !string.IsNullOrEmpty(txtPropertyName.Text), R.ErrorADMissingPropertyName)) return;
            if (!Validate(cmbResultVariable, !string.IsNullOrEmpty(cmbResultVariable.Text), R.ErrorADMissingResultVariable)) return;
            // Credentials are checked only after the path, property name and result variable are
            // all non-empty.
            if (!credentialsControl.Validate(this)) return;
            args.IsValid = true;
        }
        private void GetObjectPropertyEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // save out the UI data objects
            Binder.Save(args.Parameters, this);

            // Both saves write into the same args.Parameters; Binder is read here and is null
            // unless ActivityChanged assigned a matching binder.
            credentialsControl.Save(args.Parameters, this.Action);
        }
        #endregion


        private void GetObjectPropertyEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {

            // The as cast yields null when the event carries a binder of another type, and that
            // null becomes the DataContext.
            Binder = args.Binder as GetObjectPropertyBinder;

            // Setup the credentials control
            credentialsControl.Load(args.Parameters, this.Action);
            // Opens the object section each time an activity is loaded into the pane.
            expObject.IsExpanded = true;
        }
        private void btnSelectObject_Click(object sender, RoutedEventArgs e)
        {
            // Replaces whatever path was typed with the object picker's result.
            txtLdap.Text = Utilities.GetObjectLdapPath();
        }

        private void btnSelectContainer_Click(object sender, RoutedEventArgs e)
        {
            // The container picker is given ActionWindow, while the object picker takes no
            // argument.
            txtLdap.Text = Utilities.GetContainerLdapPath(ActionWindow);
        }

        private void cmbObjectType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The combo's item order must match the enum's numeric values: choosing the third item
            // gives index 2, which casts to the member with value 2; with nothing selected the
            // index is -1.
            ObjectPropertyType pType = (ObjectPropertyType)cmbObjectType.SelectedIndex;
            // Swaps the suggested property names each time the type changes; text already in the
            // box is not cleared here.
            txtPropertyName.ItemsSource = Utilities.GetADObjectProperties(pType);
        }
    }
}
