using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TelviNo;

namespace Example
{
    /// <summary>
    /// Hosts both controls in one window: Example.exe "text to scroll" video-file not-found-video-file
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application app = new Application();

            UCHorizontalScroller scroller = new UCHorizontalScroller();
            scroller.Text = args[0];
            scroller.Height = 30;

            UCVideo video = new UCVideo();
            video.NotFoundSource = new Uri(Path.GetFullPath(args[2]));
            video.Source = new Uri(Path.GetFullPath(args[1]));
            video.Stretch = Stretch.Uniform;
            video.IsMuted = true;

            DockPanel panel = new DockPanel();
            DockPanel.SetDock(scroller, Dock.Bottom);
            panel.Children.Add(scroller);
            panel.Children.Add(video);

            app.Run(new Window { Title = "Example", Content = panel });
        }
    }
}
