// Stand-in for DevExpress.Data (not served here): the selection-changed event the grid raises.
namespace DevExpress.Data
{
    using System;

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class SelectionChangedEventArgs : EventArgs { }
}
