/*
 * Shows a video in the media element Media and loops it. The Source setter only passes a URI on to
 * SourceProperty when it names an existing local file, otherwise it passes NotFoundSource instead.
 * Stretch goes straight to Media, and IsMuted is mirrored into its dependency property.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TelviNo
{
    /// <summary>
    /// Show video-Preview the video in page
    /// </summary>
    [SuppressMessage("Maintainability", "CA1508:Avoid dead conditional code", Justification = "<Pending>")]
    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "<Pending>")]
    public partial class UCVideo : UserControl
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(Uri), typeof(UCVideo));

        /// <summary>
        /// Keeps the URI as given, even when SourceProperty holds the fallback.
        /// </summary>
        private Uri _Source;
        public Uri Source
        {
            get { return _Source; }
            set
            {
                if (_Source != value)
                {
                    _Source = value;

                    // Relative, non-file and missing paths all fall back; with no NotFoundSource
                    // set, the property becomes null.
                    if (_Source != null && _Source.IsAbsoluteUri && _Source.IsFile && File.Exists(_Source.LocalPath))
                    {
                        SetValue(SourceProperty, _Source);
                    }
                    else { SetValue(SourceProperty, _NotFoundSource); }
                }
            }
        }

        /// <summary>
        /// Read only when Source changes, so setting it afterwards does not replace a source
        /// already chosen.
        /// </summary>
        private Uri _NotFoundSource;
        public Uri NotFoundSource
        {
            get { return _NotFoundSource; }
            set
            {
                if (_NotFoundSource != value)
                {
                    _NotFoundSource = value;
                }
            }
        }

        private Stretch _Stretch;
        public Stretch Stretch
        {
            get { return _Stretch; }
            set
            {
                if (_Stretch != value)
                {
                    _Stretch = value;

                    this.Media.Stretch = value;
                }
            }
        }

        public static readonly DependencyProperty IsMutedProperty = DependencyProperty.Register("IsMuted", typeof(bool), typeof(UCVideo));

        private bool _IsMuted = false;
        public bool IsMuted
        {
            get { return _IsMuted; }
            set
            {
                if (_IsMuted != value)
                {
                    _IsMuted = value;
                    SetValue(IsMutedProperty, value);
                }
            }
        }

        public UCVideo()
        {
            InitializeComponent();
        }

        private void Media_MediaEnded(object sender, RoutedEventArgs e)
        {
            // Rewinding and setting Play when playback ends makes the video start again, looping
            // it.
            Media.Position = TimeSpan.FromMilliseconds(1);
            Media.LoadedBehavior = MediaState.Play; // To repeat
        }
    }
}
