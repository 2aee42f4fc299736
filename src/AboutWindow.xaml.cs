/*
 * Code-behind for a dialog whose only action, the donate button, starts an external browser
 * process on a payment page and then closes the dialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;

namespace YARDManager
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
        }

        #region Event Handlers
    
        private void Donate_Click(object sender, RoutedEventArgs e)
        {
            Process process = new Process();
            process.StartInfo = new ProcessStartInfo();
            process.StartInfo.Arguments = "https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID";
            // If the process cannot be started, Start throws before DialogResult is set, so the
            // window stays open.
            process.StartInfo.FileName = "chrome.exe";
            process.Start();
            DialogResult = true;
        }
    
        #endregion
    }
}
