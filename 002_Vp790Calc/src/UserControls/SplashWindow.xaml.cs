/*
 * Splash window that fades in, holds, and then closes itself.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;


namespace Vp790Calc.UserControls
{
    /// <summary>
    /// Interaction logic for SplashWindow.xaml
    /// </summary>
    public partial class SplashWindow : Window
    {
        public SplashWindow()
        {
            InitializeComponent();
            // Starts fully transparent so nothing shows before the Loaded animation begins.
            Opacity = 0;
            
        }

        /// <summary>
        /// Splash logo animation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mySplashWindow_Loaded(object sender, RoutedEventArgs e)
        {
            DoubleAnimationUsingKeyFrames opacityAnimUsingKF = new DoubleAnimationUsingKeyFrames();

            opacityAnimUsingKF.Duration = TimeSpan.FromSeconds(3);

            // Over 3 seconds the opacity fades linearly from 0 to 1 during the first second. The
            // second key frame holds it at 1 until 2 s, and it then stays at the last key frame
            // value until the 3 s duration ends.
            opacityAnimUsingKF.KeyFrames.Add(new LinearDoubleKeyFrame(1.0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));

            opacityAnimUsingKF.KeyFrames.Add(new LinearDoubleKeyFrame(1.0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(2))));

            // Closing happens only when the whole 3 s animation completes, so the window is
            // visible for about 3 seconds.
            opacityAnimUsingKF.Completed += (obj, arg) => { this.Close(); };

            this.BeginAnimation(OpacityProperty, opacityAnimUsingKF);
        }
    }
}
