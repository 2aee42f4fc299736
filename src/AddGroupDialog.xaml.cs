/*
 * Modal dialog that asks for a new group name; the caller reads GroupName after ShowDialog returns
 * true.
 */
using System.Windows;
using System.Windows.Controls;

namespace YARDManager
{
    /// <summary>
    /// Logica di interazione per AddGroupDialog.xaml
    /// </summary>
    public partial class AddGroupDialog : Window
    {
        private string groupName;

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        public AddGroupDialog(SessionList sessionList)
        {
            InitializeComponent();

            // An anonymous object wraps the session list so XAML bindings can reach it through a
            // SessionList path.
            this.DataContext = new {
                SessionList = sessionList
            };
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            // GroupName is filled only on OK; on cancel it keeps whatever the caller set, null by
            // default.
            groupName = txtNomeGruppo.Text;
            DialogResult = true;
        }
    }
}
