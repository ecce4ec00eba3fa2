// Stand-in for the host SDK's text box: the host program and its SDK are not available here.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace AutoMate.Plugins.UI.WPF.Controls
{
    /// <summary>
    /// A text box with a small "..." button. Text binds two-way by default and raises TextChanged;
    /// the button raises ButtonClick.
    /// </summary>
    public class TextBox : UserControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TextBox),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTextPropertyChanged, null, false, UpdateSourceTrigger.PropertyChanged));

        public static readonly RoutedEvent TextChangedEvent = EventManager.RegisterRoutedEvent("TextChanged", RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<string>), typeof(TextBox));

        public static readonly RoutedEvent ButtonClickEvent = EventManager.RegisterRoutedEvent("ButtonClick", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(TextBox));

        public TextBox()
        {
            var button = new Button { Content = "...", Width = 22 };
            button.Click += delegate { RaiseEvent(new RoutedEventArgs(ButtonClickEvent, this)); };
            DockPanel.SetDock(button, Dock.Right);

            var text = new System.Windows.Controls.TextBox();
            text.SetBinding(System.Windows.Controls.TextBox.TextProperty,
                new Binding("Text") { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });

            var panel = new DockPanel();
            panel.Children.Add(button);
            panel.Children.Add(text);
            Content = panel;
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<string> TextChanged
        {
            add { AddHandler(TextChangedEvent, value); }
            remove { RemoveHandler(TextChangedEvent, value); }
        }

        public event RoutedEventHandler ButtonClick
        {
            add { AddHandler(ButtonClickEvent, value); }
            remove { RemoveHandler(ButtonClickEvent, value); }
        }

        private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TextBox)d).RaiseEvent(new RoutedPropertyChangedEventArgs<string>((string)e.OldValue, (string)e.NewValue, TextChangedEvent));
        }
    }
}
