/*
 * User control for session settings. It fills the drive combo with the machine's drives when built
 * and opens the credential editor over the panel's own data context.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace YARDManager
{
    /// <summary>
    /// Logica di interazione per ConfigurationPanel.xaml
    /// </summary>
    public partial class ConfigurationPanel : UserControl
    {
        public ConfigurationPanel()
        {
            InitializeComponent();
            this.cmbBox.ItemsSource = DriveInfo.GetDrives();
        }

        private void btnAddCredentials_Click(object sender, RoutedEventArgs e)
        {
            var data = this.DataContext;
            var win = new CredentialStoreWindow(data);
            win.ShowDialog();
            // Refresh regenerates the credential list after the modal editor closes, so entries
            // added there appear in the combo.
            this.cmbCredentials.Items.Refresh();
        }
        
        
    }
}
