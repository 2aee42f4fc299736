/*
 * Dispatches session commands from the main window. Open commands go to the view or to a new
 * terminal window, and removal goes to the model. Init_Model must run first, because removal
 * searches the loaded session list.
 */
using System;
using System.Windows;
using System.Windows.Input;
using YARDManager.Model;

namespace YARDManager
{
    class EventRouteController
    {
        public EventRouteModel registeredModel;

        public EventRouteController()
        {
            this.registeredModel = new EventRouteModel();
        }

        public void Route(MainWindow view, Object sender, ExecutedRoutedEventArgs e)
        {
           
            // Parameters that are not sessions are ignored, yet the event is still marked handled
            // below.
            var session = e.Parameter as Session;
            if (session != null)
            {
                if (e.Command.Equals(SessionCommands.OpenSession_FullScreen))
                {
                    view.ActivateScreen(session, true);
                    
                }

                if (e.Command.Equals(SessionCommands.OpenSession_Tabbed))
                {
                    view.ActivateScreen(session, false);
                }
                // Windowed mode opens a new terminal window on each command, separate from the
                // main view.
                if (e.Command.Equals(SessionCommands.OpenSession_Windowed))
                {
                    var terminal = new Terminal1();
                    terminal.mySession = session;
                    terminal.Show();
                }
                if (e.Command.Equals(SessionCommands.RemoveSession))
                {

                    registeredModel.RouteEvent(session, e);
                }

            }
            // Marking every routed command handled stops it from bubbling to other handlers.
            e.Handled = true;

        }

        /// <summary>
        /// Sessions load before credentials; a missing file leaves that part of the model empty
        /// instead of failing.
        /// </summary>
        public void Init_Model()
        {
            this.registeredModel.Init_Sessions();
            this.registeredModel.Init_CredentialStore();
        }



       
    }
}
