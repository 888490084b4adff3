/*
 * Code-behind for the main window; it only loads its XAML-defined content.
 */
using System.Windows;

namespace Timeline
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
