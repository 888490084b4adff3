/*
 * Code-behind for the settings window, which only loads its XAML content.
 */
using System.Windows;

namespace Timeline
{
    public partial class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            InitializeComponent();
        }
    }
}
