/*
 * Hosts the session tree and remote screens around an EventRouteController, whose loaded model the
 * window binds and its click handlers extend. Session commands go to the controller's Route.
 * ActivateScreen adds a selected tab holding an RDP control and connects once the host has loaded.
 * Connect copies session settings and the matching credential into the control, then shows a
 * connecting dialog until the control connects or disconnects. Closing the window saves sessions
 * and credentials to fixed files in the working directory.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using AxMSTSCLib;
using MSTSCLib;

namespace YARDManager
{
    /// <summary>
    /// Logica di interazione per MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private EventRouteController controller;

        public MainWindow()
        {
            InitializeComponent();

            controller = new EventRouteController();
            // Fills registeredModel from the working directory's files; it must run before the
            // binding below reads m_Sessions.
            controller.Init_Model();

            // Binds to the list's own collections, so groups and sessions added later by the click
            // handlers appear without resetting DataContext.
            this.DataContext = new {
                SessionList = controller.registeredModel.m_Sessions
            };
        }

        public void ActivateScreen(Session session, bool fullScreen)
        {
            var rdp = new AxMsRdpClient7NotSafeForScripting();
            var host = new WindowsFormsHost();
            host.Child = rdp;
            // Declared first so the handler can remove itself: Loaded can fire again when the
            // tab's content is reattached, and each firing would connect again.
            RoutedEventHandler loaded = null;
            loaded = (s, e) =>
            {
                host.Loaded -= loaded;
                Connect(rdp, session, fullScreen);
            };
            host.Loaded += loaded;

            var tab = new TabItem();
            tab.Header = session.ServerName;
            tab.Content = host;
            screens.Items.Add(tab);
            tab.IsSelected = true;
        }

        /// <summary>
        /// Connects the RDP control to the session; called once the control's host has loaded.
        /// </summary>
        public void Connect(AxMsRdpClient7NotSafeForScripting rdp, Session session, bool fullScreen)
        {
            rdp.Server = session.Ip;
            rdp.AdvancedSettings2.RDPPort = session.Port;
            rdp.AdvancedSettings7.EnableCredSspSupport = session.CredSspEnabled == true;
            // Only whether Driversshare is non-empty matters; its value is not given to the
            // control.
            if (!string.IsNullOrEmpty(session.Driversshare))
            {
                rdp.AdvancedSettings2.RedirectDrives = true;
            }
            // Takes the first credential whose Name equals the session's Credentials; with no
            // match, domain, user and password stay unset.
            var credential = controller.registeredModel.m_CredentialStore.CredentialStore.Credentials
                .FirstOrDefault(c => c.Name == session.Credentials);
            if (credential != null)
            {
                rdp.Domain = credential.Domain;
                rdp.UserName = credential.Username;
                ((IMsTscNonScriptable)rdp.GetOcx()).ClearTextPassword = credential.Password;
            }
            rdp.FullScreen = fullScreen;

            var dialog = new ConnectingDialog(session.ServerName);
            dialog.Owner = this;
            // Whichever event comes first closes the dialog; the dialog is modeless, so Connect
            // below runs at once.
            rdp.OnConnected += (s, e) => CloseDialog(dialog);
            rdp.OnDisconnected += (s, e) => CloseDialog(dialog);
            dialog.Show();
            rdp.Connect();
        }

        private static void CloseDialog(ConnectingDialog dialog)
        {
            // Both events can fire, for example a disconnect after a connect, and the second finds
            // the dialog already closed.
            if (dialog.IsVisible)
            {
                dialog.Close();
            }
        }

        #region Event Handlers

        private void SessionCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            controller.Route(this, sender, e);
        }

        private void AddGroup_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new AddGroupDialog(controller.registeredModel.m_Sessions);
            dialog.Owner = this;
            if (dialog.ShowDialog() == true)
            {
                controller.registeredModel.m_Sessions.GetOrAddGroup(dialog.GroupName);
            }
        }

        private void AddSession_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new AddSessionDialog(controller.registeredModel.m_Sessions);
            dialog.Owner = this;
            if (dialog.ShowDialog() == true)
            {
                var session = new Session();
                session.ServerName = dialog.SessionName;
                session.Ip = dialog.SessionIP;
                // This is the standard RDP port; other settings keep the Session defaults.
                session.Port = 3389;
                controller.registeredModel.m_Sessions.GetOrAddGroup(dialog.GroupName).Sessions.Add(session);
            }
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            var about = new AboutWindow();
            about.Owner = this;
            about.ShowDialog();
        }

        private void sessionTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The as-cast gives a null Session when a group is selected.
            configurationPanel.DataContext = new {
                Session = e.NewValue as Session,
                CredentialStore = controller.registeredModel.m_CredentialStore.CredentialStore
            };
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Overwrites both files on every close; these are the names Init_Model reads at the
            // next start.
            controller.registeredModel.m_Sessions.SaveSettings("Data_2.rdm");
            controller.registeredModel.m_CredentialStore.SaveToFile("credentials.db");
        }

        #endregion
    }
}
