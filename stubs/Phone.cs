// Stand-in for the phone itself: starts the app from its output folder, shows its page on standard
// output and takes typed input from standard input.
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Stubs
{
    public static class Phone
    {
        // Starts the app, then takes input a line at a time until its end, when the app closes.
        public static void Run(Application app)
        {
            Start(app);
            Show(app.RootVisual);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Enter((FrameworkElement)app.RootVisual, line);
                Console.WriteLine();
                Show(app.RootVisual);
            }
            PhoneApplicationService.Current.OnClosing();
        }

        // Launches the app and navigates its frame to the manifest's first page.
        public static void Start(Application app)
        {
            Directory.SetCurrentDirectory(Path.GetDirectoryName(app.GetType().Assembly.Location));
            PhoneApplicationService.Current.OnLaunching();
            XElement task = XDocument.Load("Properties/WMAppManifest.xml").Descendants().First(e => e.Name.LocalName == "DefaultTask");
            PhoneApplicationFrame.Last.Navigate(new Uri("/" + (string)task.Attribute("NavigationPage"), UriKind.Relative));
        }

        // "Name=text" types text into that TextBox; "Name" taps that Button.
        public static void Enter(FrameworkElement page, string line)
        {
            string[] parts = line.Split('=', 2);
            object element = page.FindName(parts[0]);
            if (parts.Length == 2 && element is TextBox box)
                box.Text = parts[1];
            else if (parts.Length == 1 && element is Button button)
                button.OnClick();
            else
                Console.WriteLine((parts.Length == 2 ? "No TextBox named " : "No Button named ") + parts[0]);
        }

        private static void Show(UIElement element)
        {
            if (element is TextBlock block)
                Console.WriteLine(block.Text);
            else if (element is TextBox box)
                Console.WriteLine(box.Name + ": " + box.Text);
            else if (element is Button button)
                Console.WriteLine("[" + button.Name + "] " + button.Content);
            foreach (FrameworkElement item in ((FrameworkElement)element).Items)
                Show(item);
        }
    }
}
