// Stand-in for the host SDK's combo box and password box: the host program and its SDK are not
// available here.
using System.Windows.Controls;

namespace AutoMate.Plugins.UI.WPF.Controls
{
    /// <summary>
    /// An editable combo box, so Text holds a typed value as well as a chosen item.
    /// </summary>
    public class ComboBox : System.Windows.Controls.ComboBox
    {
        public ComboBox()
        {
            IsEditable = true;
        }
    }

    /// <summary>
    /// A password box whose Password can be read and set (WPF's PasswordBox is sealed).
    /// </summary>
    public class CredentialPasswordBox : UserControl
    {
        private readonly PasswordBox passwordBox = new PasswordBox();

        public CredentialPasswordBox()
        {
            Content = passwordBox;
        }

        public string Password
        {
            get { return passwordBox.Password; }
            set { passwordBox.Password = value; }
        }
    }
}
