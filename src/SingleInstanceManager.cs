using System;
using System.Windows;
using Microsoft.VisualBasic.ApplicationServices;

namespace Mivemex
{
    /// <summary>
    /// Lets one instance run; a second start hands off to it and ends.
    /// </summary>
    public class SingleInstanceManager : WindowsFormsApplicationBase
    {
        App _app;

        public SingleInstanceManager()
        {
            IsSingleInstance = true;
        }

        protected override bool OnStartup(Microsoft.VisualBasic.ApplicationServices.StartupEventArgs e)
        {
            // App reads the command line arguments itself
            _app = new App();
            _app.Run();

            return false;
        }

        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs e)
        {
            // Bring the running instance's main window to the front, on its own thread
            _app.Dispatcher.Invoke(new Action(() =>
                                                  {
                                                      Window mainWindow = _app.MainWindow;

                                                      if (mainWindow.WindowState == WindowState.Minimized)
                                                          mainWindow.WindowState = WindowState.Normal;

                                                      mainWindow.Activate();
                                                  }));
        }
    }
}
