/*
 * Code-behind for a yes/no window: each button's left-click sets DialogResult to true or false and
 * closes the window, giving ShowDialog's caller the answer.
 */
using System.Windows;

namespace ArchiveBook
{
    public partial class CustomDialog : Window
    {
        public CustomDialog()
        {
            InitializeComponent();
        }

        private void DialogButtonYes_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void DialogButtonNo_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
