/*
 * A window showing one session in its own RDP control: the control enters the host at
 * construction, connects windowed through MainWindow.Connect once the window loads, and
 * disconnects when the window closes.
 */
using System.ComponentModel;
using System.Windows;
using AxMSTSCLib;

namespace YARDManager
{
    /// <summary>
    /// Logica di interazione per Terminal1.xaml
    /// </summary>
    public partial class Terminal1 : Window
    {
        /// <summary>
        /// Must be set before the window loads; the title comes from its ToString.
        /// </summary>
        public Session mySession;

        private AxMsRdpClient7NotSafeForScripting rdp = new AxMsRdpClient7NotSafeForScripting();

        public Terminal1()
        {
            InitializeComponent();
            host.Child = rdp;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = mySession.ToString();
            ((MainWindow)Application.Current.MainWindow).Connect(rdp, mySession, false);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            rdp.Disconnect();
        }
    }
}
