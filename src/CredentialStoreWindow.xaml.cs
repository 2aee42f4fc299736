/*
 * Editor window for stored credentials. It binds to whatever object the caller passes, such as the
 * configuration panel's data context, and has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace YARDManager
{
    /// <summary>
    /// Logica di interazione per CredentialStoreWindow.xaml
    /// </summary>
    public partial class CredentialStoreWindow : Window
    {
        public CredentialStoreWindow(object datacontext)
        {
            InitializeComponent();
            this.DataContext = datacontext;
        }
    }
}
