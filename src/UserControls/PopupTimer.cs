/*
 * Shows a rounded white popup with fixed text centred over a given control and closes it about one
 * second after each opening. The constructor builds the content and hooks Opened, and each opening
 * starts a fresh DispatcherTimer whose first tick clears IsOpen.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace Lotki.UserControls
{    
    public class PopupTimer : Popup
    {
        public PopupTimer (Control w)
        {
            Border border = new Border()
            {
                CornerRadius = new CornerRadius(20),
                Background = Brushes.White,
                BorderThickness = new Thickness(1),
                BorderBrush = Brushes.Black
            };

            TextBlock textBlock = new TextBlock()
            {
                Text = "Добавлено",
                Background = Brushes.White,
                Foreground = Brushes.Black,
                FontSize = 25,
                Margin = new Thickness(25),
            };

            border.Child = textBlock;
            PlacementTarget = w;
            Child = border;
            Placement = PlacementMode.Center;
            // Fade only takes effect because AllowsTransparency is set below.
            PopupAnimation = PopupAnimation.Fade;
            AllowsTransparency = true;

            Opened += PopupTimer_Opened;
        }

        private DispatcherTimer timer;

        private void PopupTimer_Opened(object sender, EventArgs e)
        {
            // A timer left from an earlier opening would close this one early.
            if (this.timer != null)
            {
                this.timer.Stop();
            }
            DispatcherTimer time = new DispatcherTimer();
            this.timer = time;
            time.Interval = TimeSpan.FromMilliseconds(1000);
            time.Start();

            // Attaching after Start still catches the first tick, because ticks are queued on this
            // same dispatcher thread. Stopping inside the handler makes the timer fire once.
            time.Tick += (s, o) =>
            {
                IsOpen = false;
                time.Stop(); 
            };
        }
    }
}
