/*
 * User control that makes itself visible and spins a rotate transform endlessly on Start, and on
 * Stop removes that animation and collapses itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Mivemex
{
    public partial class Spinner2 : UserControl
    {
        public Spinner2()
        {
            InitializeComponent();
        }

        public void Start()
        {
            this.Visibility = Visibility.Visible;

            // One full turn a second, for as long as the spinner runs
            DoubleAnimation da = new DoubleAnimation(0d, 360d, new Duration(new TimeSpan(0, 0, 1)));
            da.RepeatBehavior = RepeatBehavior.Forever;

            _rotation.BeginAnimation(RotateTransform.AngleProperty, da);
        }

        public void Stop()
        {
            // Passing null removes the animation, so the angle goes back to its base value rather
            // than holding the last frame.
            _rotation.BeginAnimation(RotateTransform.AngleProperty, null);

            this.Visibility = Visibility.Collapsed;
        }
    }
}
