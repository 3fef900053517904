/*
 * Extends the WPF tab item with five dependency properties, a text, two images and two brushes,
 * that a style or template can bind to. The class has no logic of its own and never reads these
 * values, so any effect they have comes from the style chosen through the default style key set in
 * the static constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lotki.UserControls
{
    public class StyledTabItem : TabItem
    {
        public string TabText
        {
            get { return (string)GetValue(TabTextProperty); }
            set { SetValue(TabTextProperty, value); }
        }
        /// <summary>
        /// Registered with an empty-string default, unlike the image and brush properties below,
        /// which start as null because their metadata gives no default.
        /// </summary>
        public static readonly DependencyProperty TabTextProperty = DependencyProperty.Register("TabText", typeof(string), typeof(StyledTabItem), new UIPropertyMetadata(""));

        public ImageSource TabIconOn
        {
            get { return (ImageSource)GetValue(TabIconOnProperty); }
            set { SetValue(TabIconOnProperty, value); }
        }
        public static readonly DependencyProperty TabIconOnProperty = DependencyProperty.Register("TabIconOn", typeof(ImageSource), typeof(StyledTabItem), new UIPropertyMetadata());

        public ImageSource TabIconOff
        {
            get { return (ImageSource)GetValue(TabIconOffProperty); }
            set { SetValue(TabIconOffProperty, value); }
        }
        public static readonly DependencyProperty TabIconOffProperty = DependencyProperty.Register("TabIconOff", typeof(ImageSource), typeof(StyledTabItem), new UIPropertyMetadata());

        public Brush TabBackOn
        {
            get { return (Brush)GetValue(TabBackOnProperty); }
            set { SetValue(TabBackOnProperty, value); }
        }
        public static readonly DependencyProperty TabBackOnProperty = DependencyProperty.Register("TabBackOn", typeof(Brush), typeof(StyledTabItem), new UIPropertyMetadata());

        public Brush TabBackOff
        {
            get { return (Brush)GetValue(TabBackOffProperty); }
            set { SetValue(TabBackOffProperty, value); }
        }
        public static readonly DependencyProperty TabBackOffProperty = DependencyProperty.Register("TabBackOff", typeof(Brush), typeof(StyledTabItem), new UIPropertyMetadata());


        static StyledTabItem()
        {
            // Makes WPF look up a style keyed by this type instead of reusing the plain TabItem
            // style; without it the added properties would have no template to show them.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(StyledTabItem), new FrameworkPropertyMetadata(typeof(StyledTabItem)));
        }
    }
}
