using System;
using System.Windows;

namespace Mivemex
{
    public static class Program
    {
        /// <summary>
        /// WPF requires the UI thread to be single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // Check if app is already running. If it is, bring it to the
            // front.

            SingleInstanceManager manager = new SingleInstanceManager();
            // Start-up, including any hand-off to a running instance, is done by the manager.
            manager.Run(args);
        }
    }
}
