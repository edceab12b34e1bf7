/*
 * Scrolls a text block horizontally across the control in an endless loop. A dispatcher timer
 * polls every 100 ms and compares the displayed text, control width, text width, TextFormat and
 * Delay with the values captured at the last restart. When any differs and the text has a measured
 * width, it rebuilds the animation on the text's X translation and captures new values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace TelviNo
{
    /// <summary>
    /// Scrolling text.
    /// </summary>

    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "<Pending>")]
    public partial class UCHorizontalScroller : UserControl
    {
        #region  Variables
        private readonly DispatcherTimer MYtimer = new DispatcherTimer();
        /// <summary>
        /// Reused for every restart; each rebuild overwrites its From, To and Duration.
        /// </summary>
        private readonly DoubleAnimation animText = new DoubleAnimation();

        /// <summary>
        /// Widths captured at the last restart, compared on each tick so resizing the control or
        /// the text restarts the scroll.
        /// </summary>
        private double _ControlWidth;
        private double _TextWidth;

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(UCHorizontalScroller));

        /// <summary>
        /// The getter returns this field; the setter also mirrors the value into TextProperty.
        /// </summary>
        private string _Text = "";
        public String Text
        {
            get { return _Text; }
            set
            {
                if (_Text != value)
                {
                    _Text = value;
                    SetValue(TextProperty, value);
                }
            }
        }

        /// <summary>
        /// Text shown by the text block at the last restart, compared against the text block rather
        /// than the Text property.
        /// </summary>
        private string _ActiveText = "";
        #endregion

        #region  Delay
        private double _ActiveDelay = 0;

        /// <summary>
        /// Multiplier on the loop time: 1 gives 5 seconds per 1000 pixels of travel, and larger
        /// values scroll more slowly.
        /// </summary>
        private double _Delay = 1;
        public double Delay
        {
            get { return _Delay; }
            set
            {
                if (_Delay != value)
                {
                    _Delay = value;
                }
            }
        }
        #endregion

        #region  TextFormat
        /// <summary>
        /// Only compared against _ActiveTextFormat, so changing it just forces the animation to
        /// restart.
        /// </summary>
        private string _TextFormat = "None";

        public string TextFormat
        {
            get { return _TextFormat; }
            set
            {
                if (_TextFormat != value)
                {
                    _TextFormat = value;
                }
            }
        }

        private string _ActiveTextFormat = "";
        #endregion


        public UCHorizontalScroller()
        {
            InitializeComponent();

            MYtimer.Tick += MYtimer_Tick;
            MYtimer.Interval = TimeSpan.FromMilliseconds(100);
            MYtimer.Start();
            // Together with the start in the constructor, this keeps the timer polling only while
            // the control is in a window.
            Loaded += (sender, e) => MYtimer.Start(); // Restarts the timer when placed in a window again
            Unloaded += (sender, e) => MYtimer.Stop(); // Stops ticking once removed from the window

            TextToScroll.Visibility = Visibility.Hidden; // To avoid viewing at start
        }

        private void MYtimer_Tick(object sender, EventArgs e)
        {
            if (_contentLoaded) // To avoid refreshing before loaded
            {
                // Restarting only on a change keeps a running animation from being reset to its
                // start every 100 ms.
                if ((this._ActiveText != TextToScroll.Text) || (_ControlWidth != this.ActualWidth) || (_TextWidth != TextToScroll.ActualWidth) || (_ActiveTextFormat != this.TextFormat) || (_ActiveDelay != this.Delay))
                {
                    // This proc is to avoid first display blank tile
                    if (TextToScroll.ActualWidth != 0)
                    {
                        double TotalWidth;
                        double TextWidth;
                        double SecondsAroundScreen;

                        TextWidth = TextToScroll.ActualWidth * -1;
                        // TextWidth is negative, so TotalWidth is control width plus text width,
                        // the full travel from entering on the right to leaving on the left.
                        // Example: control 800 and text 200 give 1000, and with Delay 1 the loop
                        // lasts 5 seconds, i.e. 200 pixels per second whatever the widths.
                        TotalWidth = this.ActualWidth - TextWidth;

                        // This procc to keep speed constantly or low as possible
                        SecondsAroundScreen = this.Delay * (5 * (TotalWidth / 1000));

                        animText.From = this.ActualWidth;
                        animText.To = TextToScroll.ActualWidth * -1; // To begin the other side
                        animText.Duration = TimeSpan.FromSeconds(SecondsAroundScreen);
                        animText.RepeatBehavior = RepeatBehavior.Forever;

                        // Replaces any animation already running on X, so the scroll restarts from
                        // the right edge.
                        TextToScrollPosition.BeginAnimation(TranslateTransform.XProperty, animText);

                        // The text is only revealed once an animation has placed it, so it never
                        // shows at its unanimated position.
                        if (TextToScroll.Visibility != Visibility.Visible) TextToScroll.Visibility = Visibility.Visible; // To avoid viewing at start

                        // Capture the values this animation was built from; the next tick compares
                        // against them.
                        this._ActiveText = TextToScroll.Text;
                        this._ActiveTextFormat = this.TextFormat; // No two procs to avoid blank because needs to not refresh th other propertry when it needs
                        this._ControlWidth = this.ActualWidth;
                        this._TextWidth = TextToScroll.ActualWidth;
                        this._ActiveDelay = this.Delay;
                    }
                }
            }
        }
    }
}
