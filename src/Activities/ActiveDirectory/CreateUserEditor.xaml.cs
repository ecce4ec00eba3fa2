/*
 * Edits a create-user activity through three events wired in the constructor. On load, the binder
 * becomes the data context, the password box and credentials are filled, and the user section is
 * expanded. On change, the binder and credentials are saved to the parameters. On validation, the
 * fields are checked in order and the first failure stops the checks. While the user types, the
 * pre-logon name and the full name are derived from other boxes.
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
    [ActivityPresentation(Presents = typeof(CreateUserActivity), AutowireBinder = true)]
    public partial class CreateUserEditor : ActivityPropertyPane
    {
        public CreateUserEditor()
        {
            InitializeComponent();

            ActivityChanged += CreateUserEditor_ActivityChanged;
            ActivityChanging += CreateUserEditor_ActivityChanging;
            ActivityValidating += CreateUserEditor_ActivityValidating;
        }

        public CreateUserBinder Binder
        {
            // Typed view of DataContext, so the XAML bindings follow whichever binder is assigned;
            // a non-null DataContext of another type makes the cast throw.
            get { return (CreateUserBinder)DataContext; }
            set { DataContext = value; }
        }

        void CreateUserEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Cleared first so that every early return below leaves the activity invalid.
            args.IsValid = false;

            if (!Validate(txtLdap, !String.IsNullOrEmpty(txtLdap.Text), R.ErrorADMissingLdapPath))
                return;

            // Only one of first or last name is required. The check runs only when both are empty,
            // and then its condition is already false, so the error is always shown on the
            // first-name box.
            if (String.IsNullOrEmpty(txtFirstName.Text) && String.IsNullOrEmpty(txtLastName.Text))
            {
                if (!Validate(txtFirstName, !String.IsNullOrEmpty(txtFirstName.Text), R.ErrorADMissingFirstName))
                    return;
            }

            if (!Validate(txtUserLogon, !String.IsNullOrEmpty(txtUserLogon.Text), R.ErrorADMissingUserLogon))
                return;

            if (!Validate(txtUserPreLogon, !String.IsNullOrEmpty(txtUserPreLogon.Text), R.ErrorADMissingUserPreLogon))
                return;

            if (!Validate(txtPassword, !String.IsNullOrEmpty(txtPassword.Password), R.ErrorADMissingPassword))
                return;

            if (!credentialsControl.Validate(this))
                return;

            args.IsValid = true;
        }

        void CreateUserEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // A WPF PasswordBox does not expose Password as a bindable property, so the password
            // is copied into the binder by hand before Save; without this, the saved parameters
            // would keep the old value.
            Binder.Password = txtPassword.Password;
            Binder.Save(args.Parameters, this);
            credentialsControl.Save(args.Parameters, Action);
        }
        

        void CreateUserEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // args.Binder must be a CreateUserBinder: otherwise the as cast yields null and the
            // next line throws when it reads Password.
            Binder = args.Binder as CreateUserBinder;
            // The password box is filled by hand for the same reason the change handler reads it
            // by hand.
            txtPassword.Password = Binder.Password;
            
            credentialsControl.Load(args.Parameters, Action);
            

            expUser.IsExpanded = true;
        }

        private void txtUserLogon_TextChanged(object sender, RoutedPropertyChangedEventArgs<string> e)
        {
            // Fills the pre-logon box with the text before the first '@': 'jdoe@corp' gives
            // 'jdoe'. Text with no '@', including empty text, is copied whole, since Split then
            // returns one element.
            var logon = txtUserLogon.Text.Split('@');
            txtUserPreLogon.Text = logon[0];

        }

        private void txtUserName_TextChanged(object sender, RoutedPropertyChangedEventArgs<string> e)
        {
            BuildFullName();
        }

        /// <summary>
        /// Composes txtFullName from first name, initials and last name. It picks one of four cases
        /// by whether the initials and the trailing name are empty, and an initial always gets a
        /// period after it.
        /// </summary>
        public void BuildFullName()
        {
            var locale = string.Empty;

            // If reading the culture fails, locale stays empty, which takes the default ordering
            // at the bottom; so does a culture with an empty name, such as the invariant culture.
            try
            {
                locale = System.Threading.Thread.CurrentThread.CurrentCulture.Name;
            }
            catch (Exception)
            {
                //do nothing
            }


            if (!String.IsNullOrEmpty(locale))
            {
                // check East Asian locales
                if (locale.Equals("ja-JP") || locale.Equals("zh-CN") || locale.Equals("zh-HK"))
                {

                    // In these three cultures the last name leads: 'First', 'M', 'Last' gives
                    // 'Last M. First'; with no last name it gives 'M. First', and initials alone
                    // give 'M.'.
                    if (String.IsNullOrEmpty(txtInitials.Text) && String.IsNullOrEmpty(txtFirstName.Text))
                    {
                        txtFullName.Text = txtLastName.Text;
                    }
                    else if (!String.IsNullOrEmpty(txtInitials.Text) && String.IsNullOrEmpty(txtFirstName.Text))
                    {
                        if (!String.IsNullOrEmpty(txtLastName.Text))
                            txtFullName.Text = string.Format("{0} {1}.", txtLastName.Text, txtInitials.Text);
                        else
                            txtFullName.Text = txtInitials.Text + ".";
                    }
                    else if (String.IsNullOrEmpty(txtInitials.Text) && !String.IsNullOrEmpty(txtFirstName.Text))
                    {
                        if (!String.IsNullOrEmpty(txtLastName.Text))
                            txtFullName.Text = string.Format("{0} {1}", txtLastName.Text, txtFirstName.Text);
                        else
                            txtFullName.Text = txtFirstName.Text;
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(txtLastName.Text))
                            txtFullName.Text = string.Format("{0} {1}. {2}", txtLastName.Text, txtInitials.Text, txtFirstName.Text);
                        else
                            txtFullName.Text = string.Format("{0}. {1}", txtInitials.Text, txtFirstName.Text);
                    }
                }
                else
                {
                    // Elsewhere the first name leads: 'First', 'M', 'Last' gives 'First M. Last',
                    // 'First' and 'Last' give 'First Last', and initials alone give 'M.'.
                    if (String.IsNullOrEmpty(txtInitials.Text) && String.IsNullOrEmpty(txtLastName.Text))
                    {
                        txtFullName.Text = txtFirstName.Text;
                    }
                    else if (!String.IsNullOrEmpty(txtInitials.Text) && String.IsNullOrEmpty(txtLastName.Text))
                    {
                        if (!String.IsNullOrEmpty(txtFirstName.Text))
                            txtFullName.Text = string.Format("{0} {1}.", txtFirstName.Text, txtInitials.Text);
                        else
                            txtFullName.Text = txtInitials.Text + ".";
                    }
                    else if (String.IsNullOrEmpty(txtInitials.Text) && !String.IsNullOrEmpty(txtLastName.Text))
                    {
                        if (!String.IsNullOrEmpty(txtFirstName.Text))
                            txtFullName.Text = string.Format("{0} {1}", txtFirstName.Text, txtLastName.Text);
                        else
                            txtFullName.Text = txtLastName.Text;
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(txtFirstName.Text))
                            txtFullName.Text = string.Format("{0} {1}. {2}", txtFirstName.Text, txtInitials.Text, txtLastName.Text);
                        else
                            txtFullName.Text = string.Format("{0}. {1}", txtInitials.Text, txtLastName.Text);
                    }
                }
            }
            else
            {
                // Same ordering and results as the non-East-Asian branch above.
                if (String.IsNullOrEmpty(txtInitials.Text) && String.IsNullOrEmpty(txtLastName.Text))
                {
                    txtFullName.Text = txtFirstName.Text;
                }
                else if (!String.IsNullOrEmpty(txtInitials.Text) && String.IsNullOrEmpty(txtLastName.Text))
                {
                    if (!String.IsNullOrEmpty(txtFirstName.Text))
                        txtFullName.Text = string.Format("{0} {1}.", txtFirstName.Text, txtInitials.Text);
                    else
                        txtFullName.Text = txtInitials.Text + ".";
                }
                else if (String.IsNullOrEmpty(txtInitials.Text) && !String.IsNullOrEmpty(txtLastName.Text))
                {
                    if (!String.IsNullOrEmpty(txtFirstName.Text))
                        txtFullName.Text = string.Format("{0} {1}", txtFirstName.Text, txtLastName.Text);
                    else
                        txtFullName.Text = txtLastName.Text;
                }
                else
                {
                    if (!String.IsNullOrEmpty(txtFirstName.Text))
                        txtFullName.Text = string.Format("{0} {1}. {2}", txtFirstName.Text, txtInitials.Text, txtLastName.Text);
                    else
                        txtFullName.Text = string.Format("{0}. {1}", txtInitials.Text, txtLastName.Text);
                }           
            }
        }

        private void btnSelectContainer_Click(object sender, RoutedEventArgs e)
        {
            // Replaces the typed path with whatever the container picker returns, passing
            // ActionWindow to it.
            txtLdap.Text = Utilities.GetContainerLdapPath(ActionWindow);
        }

        private void btnSelectTemplate_Click(object sender, RoutedEventArgs e)
        {
            // Each returned path overwrites the previous one, so only the last is kept; an empty
            // result leaves the template box unchanged.
            foreach (var fullPath in Utilities.GetUsersLdapPath(false))
            {
                txtTemplate.Text = fullPath;
            }
        }

        private void chbMustChangePwd_Checked(object sender, RoutedEventArgs e)
        {
            // Must-change-password rules out the other two options, so checking it clears them.
            // Setting IsChecked to false raises Unchecked rather than Checked, so these handlers
            // do not trigger each other in a loop.
            chbCanNotChangePwd.IsChecked = false;
            chbPwdNeverExpires.IsChecked = false;
        }

        private void chbCanNotChangePwd_Checked(object sender, RoutedEventArgs e)
        {
            // Cannot-change-password contradicts must-change-password, so checking it clears that
            // box.
            chbMustChangePwd.IsChecked = false;
        }

        private void chbPwdNeverExpires_Checked(object sender, RoutedEventArgs e)
        {
            // A password that never expires contradicts a forced change, so must-change-password
            // is cleared here too.
            chbMustChangePwd.IsChecked = false;
        }

        private void chbCopyTemplateOU_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void chbCopyTemplateSecPerm_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void credentialsControl_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
