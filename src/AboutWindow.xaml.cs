/*
 * Shows a borderless about box that fades in on load with the assembly version and fades out
 * before it closes. Mouse down, Escape and the link all route through FadeOut, and the window
 * closes only when that fade's storyboard completes, so the fade is seen to finish.
 */
using System;
using System.Windows;
using System.Reflection;
using System.Windows.Input;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Media.Animation;

namespace Mivemex
{
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            // Transparency has to be set before the window is shown, since WPF refuses to change
            // it afterwards; opacity starts at 0 so nothing appears until FadeIn runs.
            AllowsTransparency = true;
            this.Opacity = 0;

            InitializeComponent();
        }

        void AboutWindow_Load(object sender, RoutedEventArgs e)
        {
            // Version comes from the executing assembly and prints in four parts, for example
            // 1.0.0.0.
            this._txtVersion.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            FadeIn();
        }

        private void FadeIn()
        {
            Storyboard sb = new Storyboard();

            TimeSpan ts = new TimeSpan(0, 0, 0, 0, 500);

            // Opacity
            System.Windows.Media.Animation.DoubleAnimation da =
                new System.Windows.Media.Animation.DoubleAnimation();
            da.To = 1d;
            da.Duration = new Duration(ts);

            // The animation finds this window by its Name within the scope passed to Begin(this).
            Storyboard.SetTargetName(da, Name);
            Storyboard.SetTargetProperty(da, new PropertyPath(OpacityProperty));

            sb.Children.Add(da);

            sb.Begin(this);
        }

        private void FadeOut()
        {
            Storyboard sb = new Storyboard();
            // Close waits for this Completed event, so the 250 ms fade, half the fade-in time,
            // runs to the end first.
            sb.Completed += new EventHandler(fadeOut_Storyboard_Completed);

            TimeSpan ts = new TimeSpan(0, 0, 0, 0, 250);

            // Opacity
            System.Windows.Media.Animation.DoubleAnimation da =
                new System.Windows.Media.Animation.DoubleAnimation();
            da.To = 0d;
            da.Duration = new Duration(ts);

            Storyboard.SetTargetName(da, Name);
            Storyboard.SetTargetProperty(da, new PropertyPath(OpacityProperty));

            sb.Children.Add(da);

            sb.Begin(this);
        }

        void fadeOut_Storyboard_Completed(object sender, EventArgs e)
        {
            Close();
        }

        void About_MouseDown(object sender, RoutedEventArgs e)
        {
            FadeOut();
        }

        void About_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                FadeOut();
        }

        void _lnkGoogleIt_RequestNavigate(object sender, RoutedEventArgs e)
        {
            // Handled is set first so the event stops routing; if starting the process throws
            // Win32Exception, the error is only logged as a warning and the window still fades
            // out.
            e.Handled = true;

            try
            {
                Process.Start("http://googleit.example/");
            }
            catch (Win32Exception ex)
            {
                EventLog.WriteEntry("Google It!", String.Format("Mivemex.AboutWindow._lnkGoogleIt_RequestNavigate(object sender, RoutedEventArgs e):{0}{1}", Environment.NewLine, ex.ToString()), EventLogEntryType.Warning);
            }

            FadeOut();
        }
    }
}
