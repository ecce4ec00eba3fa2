// Stand-in for the third-party themed data grid, which no registry here serves: a plain WPF
// DataGrid.
namespace ActiproSoftware.Windows.Controls.DataGrid
{
    public class ThemedDataGrid : System.Windows.Controls.DataGrid
    {
    }
}
