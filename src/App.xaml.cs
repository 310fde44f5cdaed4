using System;
using System.Collections;
using System.Windows;
using System.Windows.Threading;
using System.Diagnostics;

namespace Mivemex
{
    public class App : Application
    {
        public static Hashtable CommandLineArgs = new Hashtable();

        public App()
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            DispatcherUnhandledException += App_DispatcherUnhandledException;
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Hash up the application's command line arguments
            // Reads the command line arguments of the form /argname:argvalue
            // and parses them into a name/value collection:
            // arg name = CommandLineArgs[argname]

            if (e.Args.Length > 0)
            {
                // Each argument must look like /name:value with word characters only; the stored
                // key keeps its leading slash.
                string patternToLook = @"(?<argname>/\w+):(?<argvalue>\w+)";
                foreach (string arg in e.Args)
                {
                    System.Text.RegularExpressions.Match m =
                        System.Text.RegularExpressions.Regex.Match(arg, patternToLook);

                    if (!m.Success)
                    {
                        // A single malformed argument aborts start-up through the dispatcher
                        // exception handler.
                        throw new ArgumentException("The command line arguments are improperly formed. Use /argname:argvalue.");
                    }

                    // A repeated name keeps its last value.
                    CommandLineArgs[m.Groups["argname"].Value] = m.Groups["argvalue"].Value;
                }
            }

            MainWindow mainWindow = new MainWindow();

            // Show main window
            mainWindow.Show();
        }

        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = (Exception)e.ExceptionObject;

            EventLog.WriteEntry("Google It!", String.Format("Mivemex.App.CurrentDomain_UnhandledException:{0}{1}", Environment.NewLine, ex.ToString()), EventLogEntryType.Error);

            // Only a terminating exception brings up the dialog; non-fatal ones on other threads
            // are just logged.
            if (e.IsTerminating)
            {
                // Display user friendly message
                var errorWindow = new ErrorWindow();
                errorWindow.ShowDialog();

                // Shut down
                ShutdownMode = ShutdownMode.OnExplicitShutdown;

                if (errorWindow.RestartApp)
                    Shutdown((int)ApplicationExitCodes.Restart);
                else
                    Shutdown((int)ApplicationExitCodes.Error);

                // Kill process since something is blocking the shutdown
                Process.GetCurrentProcess().Kill();
            }
        }

        void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            EventLog.WriteEntry("Google It!", String.Format("Mivemex.App.App_DispatcherUnhandledException:{0}{1}", Environment.NewLine, e.Exception.ToString()), EventLogEntryType.Error);
            
            // Shut down only explicitly: when the dialog is the last window, its closing would
            // otherwise shut down with exit code 0 before the code below is chosen
            ShutdownMode = ShutdownMode.OnExplicitShutdown;

            // Display user friendly message
            var errorWindow = new ErrorWindow();
            errorWindow.ShowDialog();

            // Shut down
            if (errorWindow.RestartApp)
                Shutdown((int)ApplicationExitCodes.Restart);
            else
                Shutdown((int)ApplicationExitCodes.Error);

            // Marking it handled stops the dispatcher rethrowing, so the exit code chosen above is
            // the one used.
            e.Handled = true;
        }
    }
}
