// Stand-in for the host SDK's WPF property pane: the host program and its SDK are not available
// here. Only the members that the plug-in calls are written, plus the calls the host's step window
// makes.
using System.Windows;
using System.Windows.Controls;

namespace AutoMate.Plugins.UI.WPF
{
    /// <summary>
    /// Marks a plug-in whose editors are WPF panes.
    /// </summary>
    public class WpfUi
    {
    }

    /// <summary>
    /// An activity's editor. The host raises ActivityChanged to load a step, ActivityValidating
    /// when OK is pressed and, if valid, ActivityChanging to save it.
    /// </summary>
    public class ActivityPropertyPane : UserControl
    {
        public event ActivityChangedEventHandler ActivityChanged;
        public event ActivityChangingEventHandler ActivityChanging;
        public event ActivityValidateEventHandler ActivityValidating;

        public ActionPresentation Action { get; internal set; }

        public ActionEditor ActionWindow { get; internal set; }

        /// <summary>
        /// Returns isValid; when it is false, shows the message and focuses the element.
        /// </summary>
        public bool Validate(UIElement element, bool isValid, string message)
        {
            if (!isValid)
            {
                MessageBox.Show(Window.GetWindow(this), message);
                element.Focus();
            }

            return isValid;
        }

        /// <summary>
        /// Edits the Text of the sender text box in a plain input window.
        /// </summary>
        public void LaunchExpressionBuilder(object sender)
        {
            var textBox = (Controls.TextBox)sender;
            var input = new System.Windows.Controls.TextBox { Text = textBox.Text, AcceptsReturn = true, MinHeight = 80 };
            var window = new Window { Title = "Expression", Width = 400, SizeToContent = SizeToContent.Height, Owner = Window.GetWindow(this) };
            var panel = new DockPanel();
            panel.Children.Add(ActionEditor.CreateButtons(delegate { window.DialogResult = true; }));
            panel.Children.Add(input);
            window.Content = panel;

            if (window.ShowDialog() == true)
                textBox.Text = input.Text;
        }

        internal void OnActivityChanged(ActivityChangedEventArgs args)
        {
            if (ActivityChanged != null)
                ActivityChanged(this, args);
        }

        internal void OnActivityValidating(ActivityValidateEventArgs args)
        {
            if (ActivityValidating != null)
                ActivityValidating(this, args);
        }

        internal void OnActivityChanging(ActivityChangingEventArgs args)
        {
            if (ActivityChanging != null)
                ActivityChanging(this, args);
        }
    }
}
