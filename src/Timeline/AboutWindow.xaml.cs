/*
 * Code-behind for a window that only loads its XAML-defined content.
 */
using System.Windows;

namespace Timeline
{
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
        }
    }
}
