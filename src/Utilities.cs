/*
 * Lets action editors fill in directory paths through native pickers: a container picker, and
 * ADPicker set up with different filters to pick any object, groups only, or users. Each picker
 * method starts from an empty string or empty list and fills it only after a confirmed dialog.
 * Exceptions caught around the dialogs are shown in a MessageBox instead of being thrown.
 * GetADObjectProperties separately lists attribute names for an object kind, built from enum
 * member names.
 */
using AutoMate.Plugins.ActiveDirectory.Actions;
using AutoMate.Plugins.ActiveDirectory.Client;
using AutoMate.Plugins.ActiveDirectory.UI.Controls;
using AutoMate.Plugins.UI.WPF;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Interop;

namespace AutoMate.Plugins.ActiveDirectory.UI
{
    public class Utilities
    {
        public static string GetContainerLdapPath(ActionEditor actionWindow)
        {
            string ldapPath = string.Empty;

            try
            {
                // The native picker needs a Win32 owner handle, and WindowInteropHelper.Handle
                // gives IntPtr.Zero if the WPF window has no handle yet.
                IntPtr hWnd = new WindowInteropHelper(actionWindow).Handle;
                var browser = new ContainerPicker();

                var returnValue = browser.ShowDialog(hWnd);
                // ShowDialog returns a nullable bool. Only true copies SelectedPath, while false
                // or null leave the empty string.
                if (returnValue == true)
                {
                    ldapPath = browser.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from getting the handle, creating the picker or the
                // dialog itself, is shown to the user, and the method then returns the empty
                // string.
                MessageBox.Show(ex.Message);
            }

            return ldapPath;
        }

        /// <summary>
        /// Lets the user pick one object of many kinds (users, contacts, computers and groups of
        /// each listed built-in, universal, global and domain-local kind) from uplevel and
        /// downlevel domains, and returns it as an ADsPath.
        /// </summary>
        public static string GetObjectLdapPath()
        {
            string objectLdapPath = string.Empty;

            // The using block disposes the picker even when the dialog throws. The setup
            // assignments sit outside the inner try, so an exception there leaves this method.
            using (ADPicker adPicker = new ADPicker())
            {
                adPicker.UplevelFilter = adPickerUplevelFilter.DSOP_FILTER_USERS |
                                              adPickerUplevelFilter.DSOP_FILTER_BUILTIN_GROUPS |
                                              adPickerUplevelFilter.DSOP_FILTER_UNIVERSAL_GROUPS_DL |
                                              adPickerUplevelFilter.DSOP_FILTER_UNIVERSAL_GROUPS_SE |
                                              adPickerUplevelFilter.DSOP_FILTER_GLOBAL_GROUPS_DL |
                                              adPickerUplevelFilter.DSOP_FILTER_GLOBAL_GROUPS_SE |
                                              adPickerUplevelFilter.DSOP_FILTER_DOMAIN_LOCAL_GROUPS_DL |
                                              adPickerUplevelFilter.DSOP_FILTER_DOMAIN_LOCAL_GROUPS_SE |
                                              adPickerUplevelFilter.DSOP_FILTER_CONTACTS |
                                              adPickerUplevelFilter.DSOP_FILTER_COMPUTERS;

                // Asks the picker to give ADsPaths that use the LDAP provider.
                adPicker.ScopeFormat = adPickerScopeFormat.DSOP_SCOPE_FLAG_WANT_PROVIDER_LDAP;

                adPicker.DownlevelFilter = adPickerDownlevelFilter.DSOP_DOWNLEVEL_FILTER_USERS |
                                            adPickerDownlevelFilter.DSOP_DOWNLEVEL_FILTER_LOCAL_GROUPS |
                                            adPickerDownlevelFilter.DSOP_DOWNLEVEL_FILTER_GLOBAL_GROUPS |
                                            adPickerDownlevelFilter.DSOP_DOWNLEVEL_FILTER_COMPUTERS;

                // The scopes cover the joined domain, the enterprise, the global catalog, external
                // domains and scopes typed in by the user, each in uplevel and downlevel form.
                adPicker.ScopeType = adPickerScopeType.DSOP_SCOPE_TYPE_UPLEVEL_JOINED_DOMAIN |
                                          adPickerScopeType.DSOP_SCOPE_TYPE_DOWNLEVEL_JOINED_DOMAIN |
                                          adPickerScopeType.DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN |
                                          adPickerScopeType.DSOP_SCOPE_TYPE_GLOBAL_CATALOG |
                                          adPickerScopeType.DSOP_SCOPE_TYPE_EXTERNAL_UPLEVEL_DOMAIN |
                                          adPickerScopeType.DSOP_SCOPE_TYPE_EXTERNAL_DOWNLEVEL_DOMAIN |
                                          adPickerScopeType.DSOP_SCOPE_TYPE_USER_ENTERED_UPLEVEL_SCOPE |
                                          adPickerScopeType.DSOP_SCOPE_TYPE_USER_ENTERED_DOWNLEVEL_SCOPE;

                adPicker.ReturnFormat = adPickerReturnFormat.ADsPath;

                //Show browse dialog, this will return the value as a string in the LDAP path format
                try
                {
                    // Each returned value overwrites objectLdapPath, so if several come back only
                    // the last one is kept.
                    if (adPicker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        foreach (string returnLDAPValue in adPicker.ReturnValues)
                            objectLdapPath = returnLDAPValue;
                }
                catch (Exception ex)
                {
                    // The exception message is matched as exact text to pick out a machine outside
                    // a domain. Any other wording falls through to the general branch, which shows
                    // the raw message.
                    if (ex.Message.Equals("Value does not fall within the expected range."))
                    {
                        MessageBox.Show("This machine is not joined to domain.");
                    }
                    else
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }

            return objectLdapPath;
        }

        /// <summary>
        /// Works like GetObjectLdapPath but offers only the seven group filters and sets no
        /// downlevel filter. An outer try also catches failures while creating, configuring or
        /// disposing the picker.
        /// </summary>
        public static string GetGroupLdapPath()
        {
            string groupLdapPath = string.Empty;

            try
            {
                using (ADPicker adPicker = new ADPicker())
                {
                    adPicker.UplevelFilter = adPickerUplevelFilter.DSOP_FILTER_BUILTIN_GROUPS |
                                                  adPickerUplevelFilter.DSOP_FILTER_UNIVERSAL_GROUPS_DL |
                                                  adPickerUplevelFilter.DSOP_FILTER_UNIVERSAL_GROUPS_SE |
                                                  adPickerUplevelFilter.DSOP_FILTER_GLOBAL_GROUPS_DL |
                                                  adPickerUplevelFilter.DSOP_FILTER_GLOBAL_GROUPS_SE |
                                                  adPickerUplevelFilter.DSOP_FILTER_DOMAIN_LOCAL_GROUPS_DL |
                                                  adPickerUplevelFilter.DSOP_FILTER_DOMAIN_LOCAL_GROUPS_SE;

                    adPicker.ScopeFormat = adPickerScopeFormat.DSOP_SCOPE_FLAG_WANT_PROVIDER_LDAP;

                    adPicker.ScopeType = adPickerScopeType.DSOP_SCOPE_TYPE_UPLEVEL_JOINED_DOMAIN |
                                              adPickerScopeType.DSOP_SCOPE_TYPE_DOWNLEVEL_JOINED_DOMAIN |
                                              adPickerScopeType.DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN |
                                              adPickerScopeType.DSOP_SCOPE_TYPE_GLOBAL_CATALOG |
                                              adPickerScopeType.DSOP_SCOPE_TYPE_EXTERNAL_UPLEVEL_DOMAIN |
                                              adPickerScopeType.DSOP_SCOPE_TYPE_EXTERNAL_DOWNLEVEL_DOMAIN |
                                              adPickerScopeType.DSOP_SCOPE_TYPE_USER_ENTERED_UPLEVEL_SCOPE |
                                              adPickerScopeType.DSOP_SCOPE_TYPE_USER_ENTERED_DOWNLEVEL_SCOPE;

                    adPicker.ReturnFormat = adPickerReturnFormat.ADsPath;

                    //Show browse dialog, this will return the value as a string in the LDAP path format
                    try
                    {
                        // As in the object picker, only the last returned value is kept.
                        if (adPicker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            foreach (string returnLDAPValue in adPicker.ReturnValues)
                                groupLdapPath = returnLDAPValue;
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message.Equals("Value does not fall within the expected range."))
                        {
                            MessageBox.Show("This machine is not joined to domain.");
                        }
                        else
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Dialog errors are handled by the inner catch and never reach this point. Only
                // failures in the picker's construction, setup or disposal end up here.
                MessageBox.Show(ex.Message);
            }

            return groupLdapPath;
        }

        /// <summary>
        /// Returns one entry for each selected item, in the order the picker returns them, or an
        /// empty list on cancel or a dialog error.
        /// </summary>
        public static List<string> GetUsersLdapPath(bool allowMultiSelect)
        {
            List<string> usersLdapPaths = new List<string>();

            using (ADPicker adPicker = new ADPicker())
            {
                // Uplevel scopes show users and built-in groups, and downlevel scopes show users
                // only.
                adPicker.UplevelFilter = adPickerUplevelFilter.DSOP_FILTER_USERS |
                                              adPickerUplevelFilter.DSOP_FILTER_BUILTIN_GROUPS;

                adPicker.DownlevelFilter = adPickerDownlevelFilter.DSOP_DOWNLEVEL_FILTER_USERS;

                adPicker.ScopeFormat = adPickerScopeFormat.DSOP_SCOPE_FLAG_WANT_PROVIDER_LDAP;

                adPicker.ScopeType = adPickerScopeType.DSOP_SCOPE_TYPE_UPLEVEL_JOINED_DOMAIN |
                                          adPickerScopeType.DSOP_SCOPE_TYPE_DOWNLEVEL_JOINED_DOMAIN |
                                          adPickerScopeType.DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN |
                                          adPickerScopeType.DSOP_SCOPE_TYPE_GLOBAL_CATALOG |
                                          adPickerScopeType.DSOP_SCOPE_TYPE_EXTERNAL_UPLEVEL_DOMAIN |
                                          adPickerScopeType.DSOP_SCOPE_TYPE_EXTERNAL_DOWNLEVEL_DOMAIN |
                                          adPickerScopeType.DSOP_SCOPE_TYPE_USER_ENTERED_UPLEVEL_SCOPE |
                                          adPickerScopeType.DSOP_SCOPE_TYPE_USER_ENTERED_DOWNLEVEL_SCOPE;

                // Multiselect is set only on request. Otherwise Options is left as the picker has
                // it.
                if (allowMultiSelect)
                    adPicker.Options = adPickerOptions.DSOP_FLAG_MULTISELECT;

                adPicker.ReturnFormat = adPickerReturnFormat.ADsPath;

                //Show browse dialog, this will return the value as a string in the LDAP path format
                try
                {
                    if (adPicker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        foreach (string returnLDAPValue in adPicker.ReturnValues)
                            usersLdapPaths.Add(returnLDAPValue);
                }
                catch (Exception ex)
                {
                    // Unlike the object and group pickers, this one has no special text for a
                    // machine outside a domain and shows the raw exception message.
                    MessageBox.Show(ex.Message);
                }
            }

            return usersLdapPaths;
        }

        /// <summary>
        /// An iterator, so nothing runs until the result is enumerated. It yields the member names
        /// of the enum that matches objType, in the order Enum.GetNames returns them (sorted by
        /// value), with each underscore turned into a hyphen: a name such as sam_Account comes out
        /// as sam-Account. An objType that matches no branch yields an empty sequence.
        /// </summary>
        public static IEnumerable<string> GetADObjectProperties(ObjectPropertyType objType)
        {
            if (objType == ObjectPropertyType.User)
            {
                foreach (string propName in Enum.GetNames(typeof(UserProperties)))
                {
                    // Replace changes every underscore, not just the first, so a_b_c becomes
                    // a-b-c.
                    yield return propName.Replace("_", "-");
                }
            }
            else if (objType == ObjectPropertyType.BuiltIn)
            {
                foreach (string propName in Enum.GetNames(typeof(BuiltInProperties)))
                {
                    yield return propName.Replace("_", "-");
                }
            }
            else if (objType == ObjectPropertyType.Computer)
            {
                foreach (string propName in Enum.GetNames(typeof(ComputerProperties)))
                {
                    yield return propName.Replace("_", "-");
                }
            }
            else if (objType == ObjectPropertyType.Contact)
            {
                foreach (string propName in Enum.GetNames(typeof(ContactsProperties)))
                {
                    yield return propName.Replace("_", "-");
                }
            }
            else if (objType == ObjectPropertyType.Group)
            {
                foreach (string propName in Enum.GetNames(typeof(GroupProperties)))
                {
                    yield return propName.Replace("_", "-");
                }
            }
            else if (objType == ObjectPropertyType.OU)
            {
                foreach (string propName in Enum.GetNames(typeof(OUProperties)))
                {
                    yield return propName.Replace("_", "-");
                }
            }
        }
    }
}
