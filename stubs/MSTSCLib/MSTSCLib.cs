// Stand-in for the interop assemblies of the Remote Desktop ActiveX control (mstscax.dll):
// AxMSTSCLib and MSTSCLib, with only the members that YARD Manager calls, under the real names,
// so that the real interop assemblies can take its place on Windows. It draws no remote screen:
// Connect() opens a TCP connection to Server on RDPPort and reports the outcome through its events.
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using MSTSCLib;

namespace MSTSCLib
{
    public interface IMsRdpClientAdvancedSettings
    {
        int RDPPort { get; set; }
        bool RedirectDrives { get; set; }
    }

    public interface IMsRdpClientAdvancedSettings6
    {
        bool EnableCredSspSupport { get; set; }
    }

    public interface IMsTscNonScriptable
    {
        string ClearTextPassword { set; }
    }
}

namespace AxMSTSCLib
{
    public class AxMsRdpClient7NotSafeForScripting : Control, IMsRdpClientAdvancedSettings, IMsRdpClientAdvancedSettings6, IMsTscNonScriptable
    {
        private TcpClient connection;

        public string Server { get; set; }
        public string Domain { get; set; }
        public string UserName { get; set; }
        public bool FullScreen { get; set; }
        public int RDPPort { get; set; } = 3389;
        public bool RedirectDrives { get; set; }
        public bool EnableCredSspSupport { get; set; }
        /// <summary>
        /// The password is kept but never sent; the real control uses it to log on.
        /// </summary>
        public string ClearTextPassword { private get; set; }

        public IMsRdpClientAdvancedSettings AdvancedSettings2 { get { return this; } }
        public IMsRdpClientAdvancedSettings6 AdvancedSettings7 { get { return this; } }

        public event EventHandler OnConnected;
        public event EventHandler OnDisconnected;

        public object GetOcx() { return this; }

        public async void Connect()
        {
            var client = new TcpClient();
            try
            {
                await client.ConnectAsync(Server, RDPPort);
            }
            catch (Exception)
            {
                client.Close();
                OnDisconnected?.Invoke(this, EventArgs.Empty);
                return;
            }
            connection = client;
            OnConnected?.Invoke(this, EventArgs.Empty);
        }

        public void Disconnect()
        {
            if (connection == null) return;
            connection.Close();
            connection = null;
            OnDisconnected?.Invoke(this, EventArgs.Empty);
        }
    }
}
