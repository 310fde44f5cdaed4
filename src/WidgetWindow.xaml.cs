/*
 * Pops up a small window that does not take focus, centred at the top of the screen holding the
 * foreground window, with one of two images chosen by the text. ShowWidget fades it in and starts
 * a 10-second timer whose tick fades it out; hovering stops the timer and leaving restarts it. A
 * click stops the timer, fades out and runs a search on the text. Every fade-out ends by closing
 * the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Mivemex
{
    public partial class WidgetWindow : Window
    {
        string _textToSearch;
        /// <summary>
        /// True from the start of a fade-out until its storyboard completes, so MouseLeave does not
        /// restart the timer during the fade.
        /// </summary>
        bool _isFadingOut;
        DispatcherTimer _timer;

        public string TextToSearch
        {
            get { return _textToSearch; }

            set
            {
                _textToSearch = value;

                if (_textToSearch.StartsWith("http://") || _textToSearch.StartsWith("www."))
                {
                    this._browseitImage.Visibility = Visibility.Visible;
                    this._googleitImage.Visibility = Visibility.Hidden;
                }
                else
                {
                    this._googleitImage.Visibility = Visibility.Visible;
                    this._browseitImage.Visibility = Visibility.Hidden;
                }
            }
        }

        public WidgetWindow()
        {
            AllowsTransparency = true;
            this.Opacity = 0;

            InitializeComponent();

            // Showing minimized and then hiding at once creates the native handle that ShowWidget
            // later passes to ShowWindow.
            WindowState = WindowState.Minimized;
            Show();
            Hide();
            WindowState = WindowState.Normal;
        }

        void WidgetWindow_Load(object sender, RoutedEventArgs e)
        {
            _timer = new DispatcherTimer();
            // All timer users need Loaded to have run first, since the timer is created only here.
            _timer.Interval = new TimeSpan(0, 0, 10);
            _timer.Tick += (h, g) =>
                               {
                                   _timer.Stop();

                                   FadeOut();
                               };
        }

        void UpdateWidgetPosition()
        {
            // Get the foreground window to see what screen is on
            // and display the widget on that screen
            IntPtr foregroundWindowHandle = NativeMethods.GetForegroundWindow();

            System.Windows.Forms.Screen currentScreen =
                System.Windows.Forms.Screen.FromHandle(foregroundWindowHandle);

            System.Drawing.Rectangle workingArea = currentScreen.WorkingArea;
            // Top is clamped to at least 0 and left centres the widget: X=1920, Width=1920,
            // ActualWidth=400 gives 1920 + (1920-400)/2 = 2680.
            double top = (workingArea.Y < 0 ? 0 : workingArea.Y);
            double left = workingArea.X + (workingArea.Width - ActualWidth)/2;

            // Set position for widget

            this.Top = top;
            this.Left = left;
        }

        public void ShowWidget()
        {
            // Show inactive
            NativeMethods.ShowWindow(new System.Windows.Interop.WindowInteropHelper(this).Handle,
                                     NativeMethods.SW_SHOWNOACTIVATE);

            this.Visibility = Visibility.Visible;

            // Position is computed after the window is visible, and the timer restarts from zero
            // on each call, so a repeated show gets a fresh 10 seconds.
            UpdateWidgetPosition();

            FadeIn();

            if (_timer.IsEnabled)
                _timer.Stop();

            _timer.Start();
        }

        public void HideWidget()
        {
            _timer.Stop();

            FadeOut();
        }

        void MainContent_MouseDown(object sender, RoutedEventArgs e)
        {
            _timer.Stop();

            FadeOut();

            Search();
        }

        void MainContent_MouseEnter(object sender, RoutedEventArgs e)
        {
            _timer.Stop();
        }
        void MainContent_MouseLeave(object sender, RoutedEventArgs e)
        {
            // The timer is restarted only while the widget is visible and not already fading, so a
            // tick cannot start a second fade-out.
            if (!_isFadingOut && this.Opacity>0)
                _timer.Start();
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

            Storyboard.SetTargetName(da, Name);
            Storyboard.SetTargetProperty(da, new PropertyPath(OpacityProperty));

            sb.Children.Add(da);

            sb.Begin(this);
        }

        private void FadeOut()
        {
            _isFadingOut = true;

            Storyboard sb = new Storyboard();
            sb.Completed += fadeOut_Storyboard_Completed;

            TimeSpan ts = new TimeSpan(0, 0, 0, 0, 500);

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
            _isFadingOut = false;

            Close();
        }

        void Search()
        {
            // Null or empty text leads to no search.
            if (_textToSearch != null && _textToSearch.Length > 0)
                Helper.SearchTextOnGoogle(_textToSearch);
        }
    }
}
