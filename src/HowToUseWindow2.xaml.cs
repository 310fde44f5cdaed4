/*
 * Starts a tutorial video as soon as the window loads, with a spinner running until the media
 * opens and the player controls are shown.
 */
using System;
using System.Windows;

namespace Mivemex
{
    public partial class HowToUseWindow2 : Window
    {
        public HowToUseWindow2()
        {
            InitializeComponent();
        }

        void HowToUseWindow2_Loaded(object sender, RoutedEventArgs e)
        {
            _player.Play();
            _spinner.Start();
        }

        void PlayIt(object sender, RoutedEventArgs e)
        {
            // NaturalDuration has no TimeSpan before the media opens, so the check is skipped
            // then; at the end, position is reset to zero so Play starts over.
            if (_player.NaturalDuration.HasTimeSpan)
                if (TimeSpan.Compare(_player.NaturalDuration.TimeSpan, _player.Position) == 0)
                    _player.Position = TimeSpan.Zero;

            _player.Play();
        }
        void PauseIt(object sender, RoutedEventArgs e)
        {
            _player.Pause();
        }

        void _player_MediaOpened(object sender, RoutedEventArgs e)
        {
            _spinner.Stop();
            this._playerStackPanel.Visibility = Visibility.Visible;
        }
    }
}
