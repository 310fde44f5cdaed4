using System;
using System.Windows;
using System.Windows.Interop;

namespace Mivemex
{
    public partial class MainWindow : Window
    {
        WidgetWindow _widget;

        public MainWindow()
        {
            InitializeComponent();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // Watch the clipboard through this window's messages
            HwndSource source = (HwndSource)PresentationSource.FromVisual(this);
            source.AddHook(WndProc);

            NativeMethods.AddClipboardFormatListener(source.Handle);
        }

        IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == NativeMethods.WM_CLIPBOARDUPDATE && Clipboard.ContainsText())
            {
                if (_widget != null && _widget.IsVisible)
                    _widget.HideWidget();

                // A faded-out widget is closed, so each copy gets a new one; it is shown only
                // after its Loaded has made its timer.
                WidgetWindow widget = new WidgetWindow();
                widget.TextToSearch = Clipboard.GetText();
                widget.Loaded += (sender, e) => widget.ShowWidget();

                _widget = widget;
            }

            return IntPtr.Zero;
        }

        void ShowHowToUse(object sender, RoutedEventArgs e)
        {
            new HowToUseWindow2().Show();
        }

        void ShowAbout(object sender, RoutedEventArgs e)
        {
            new AboutWindow().Show();
        }
    }
}
