/*
 * Modal dialog that collects a group, a server name and an address for a new session. The three
 * properties are copied from their text boxes only when OK is pressed. Setting DialogResult to
 * true then closes the dialog, and the caller reads the properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace YARDManager
{
    /// <summary>
    /// Logica di interazione per AddSessionDialog.xaml
    /// </summary>
    public partial class AddSessionDialog : Window
    {
        private string groupName;

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }


        private string sessionName;

        public string SessionName
        {
            get { return sessionName; }
            set { sessionName = value; }
        }

        private string sessionIP;

        public string SessionIP
        {
            get { return sessionIP; }
            set { sessionIP = value; }
        }


        public AddSessionDialog(SessionList sessionList)
        {
            InitializeComponent();

            // Same anonymous wrapper as the group dialog, so XAML can bind to the session list by
            // the SessionList path.
            this.DataContext = new {
                SessionList = sessionList
            };
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            groupName = txtNomeGruppo.Text;
            // Text is copied exactly as typed; nothing here checks the address format or rejects
            // empty fields.
            sessionIP = txtIp.Text;
            sessionName = txtName.Text;
            DialogResult = true;
        }
    }
}
