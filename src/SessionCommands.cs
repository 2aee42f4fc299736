/*
 * Defines four routed UI commands, each with its menu text, a name and this class as owner:
 * opening a session in a tab, full screen or a window, and removing it.
 */
using System.Windows.Input;

namespace YARDManager
{
    public static class SessionCommands
    {
        public static readonly RoutedUICommand OpenSession_Tabbed =
            new RoutedUICommand("Open in a tab", "OpenSession_Tabbed", typeof(SessionCommands));

        public static readonly RoutedUICommand OpenSession_FullScreen =
            new RoutedUICommand("Open full screen", "OpenSession_FullScreen", typeof(SessionCommands));

        public static readonly RoutedUICommand OpenSession_Windowed =
            new RoutedUICommand("Open in a window", "OpenSession_Windowed", typeof(SessionCommands));

        public static readonly RoutedUICommand RemoveSession =
            new RoutedUICommand("Remove", "RemoveSession", typeof(SessionCommands));
    }
}
