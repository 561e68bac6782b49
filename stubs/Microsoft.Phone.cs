// Stand-in for Windows Phone 7's Microsoft.Phone: only the types and members the app uses.
using System;
using System.Windows;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        // The frame the phone navigates to the app's first page.
        internal static PhoneApplicationFrame Last { get; private set; }

        public PhoneApplicationFrame()
        {
            Last = this;
        }

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Creates the class named by the x:Class of the running app's XAML at source and shows it.
        public bool Navigate(Uri source)
        {
            // Unlike the phone, where Navigate returns before the page is loaded, this stub
            // creates the page and raises Navigated or NavigationFailed before it returns.
            try
            {
                Type app = Application.Current.GetType();
                XElement xaml = Application.ReadXaml(app.Assembly, source.OriginalString.TrimStart('/'));
                XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
                Items.Clear();
                Items.Add((FrameworkElement)Activator.CreateInstance(app.Assembly.GetType((string)xaml.Attribute(x + "Class"), true)));
            }
            catch (Exception)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                throw;
            }
            Navigated?.Invoke(this, new NavigationEventArgs());
            return true;
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public static PhoneApplicationService Current { get; private set; }

        public PhoneApplicationService()
        {
            Current = this;
        }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        /// <summary>
        /// This stub never raises Activated or Deactivated, unlike the phone, which raises them
        /// when the app is reactivated or deactivated.
        /// </summary>
        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        internal void OnLaunching()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        internal void OnClosing()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
        }
    }

    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }
}
