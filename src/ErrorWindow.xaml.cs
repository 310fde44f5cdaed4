/*
 * Dialog closed by either of its two buttons; only the restart handler first sets RestartApp, so
 * afterwards the property tells which was pressed.
 */
using System.Windows;

namespace Mivemex
{
    public partial class ErrorWindow : Window
    {
        public bool RestartApp { get; private set; }

        public ErrorWindow()
        {
            InitializeComponent();
        }

        void RestartIt(object sender, RoutedEventArgs e)
        {
            RestartApp = true;

            Close();
        }

        void CloseIt(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
