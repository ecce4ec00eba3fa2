/*
 * Backs a grid whose rows are the User items in UserLdapCollection. The constructor binds the grid
 * to that collection, so adding or removing items updates the view. ParentPropertyPane must be set
 * before a text box button is clicked.
 */
using AutoMate.Plugins.ActiveDirectory.Data;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AutoMate.Plugins.ActiveDirectory.UI.Controls
{
    /// <summary>
    /// Interaction logic for LdapDataGrid.xaml
    /// </summary>
    public partial class LdapDataGrid : UserControl
    {
        public void Reset()
        {
            if (UserLdapCollection.Count > 0)
            {
                // i keeps the starting count, so index 0 is removed exactly that many times. With
                // 3 rows the loop runs for j = 0, 1 and 2 and leaves the collection empty.
                for (int i = UserLdapCollection.Count, j = 0; j < i; j++)
                {
                    UserLdapCollection.RemoveAt(0);
                }
            }
        }

        public ActivityPropertyPane ParentPropertyPane { get; set; }

        public ObservableCollection<User> UserLdapCollection = new ObservableCollection<User>();

        public LdapDataGrid()
        {
            this.InitializeComponent();

            //Set items source to our collection so it's easy to reference
            dataGrid.ItemsSource = UserLdapCollection;
        }

        void OnDeleteExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (dataGrid.SelectedCells.Count > 0)
            {
                DataGridCellInfo selectedCell = dataGrid.SelectedCells[0];
                // Only the row of the first selected cell is removed. If its Item is not a User,
                // the cast gives null and Remove finds nothing.
                UserLdapCollection.Remove(selectedCell.Item as User);
            }
        }

        private void TextBox_ButtonClick(object sender, RoutedEventArgs e)
        {
            ParentPropertyPane.LaunchExpressionBuilder(sender);
        }
      
    }
}
