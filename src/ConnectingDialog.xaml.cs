/*
 * Window shown while connecting: it displays the server name and loops a pulse animation taken
 * from its resources.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace YARDManager
{
    /// <summary>
    /// Logica di interazione per ConnectingDialog.xaml
    /// </summary>
    public partial class ConnectingDialog : Window
    {
        private Storyboard PulseStoryboard;

        public ConnectingDialog(string name)
        {
            InitializeComponent();
            this.lblServer.Text = name;
            // The cast throws if the resource is missing or is not a Storyboard.
            PulseStoryboard = (Storyboard)this.Resources["PulseStoryboard"];
            PulseStoryboard.RepeatBehavior = RepeatBehavior.Forever;
            // Passing true makes the storyboard controllable, so it can later be stopped or paused
            // through this window.
            PulseStoryboard.Begin(this, true);
        }
    }
}
