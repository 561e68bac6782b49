// Stand-in for Silverlight's System.Windows on Windows Phone 7: only the types and members the app uses.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }

        public Application()
        {
            Current = this;
        }

        public UIElement RootVisual { get; set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        /// <summary>
        /// This stub never raises this event; Silverlight raises it for exceptions that the app
        /// does not handle.
        /// </summary>
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // Builds the element tree of the XAML resource "/Assembly;component/Path" onto component.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Fill(component, ReadXaml(Assembly.Load(parts[0]), parts[1]), component);
        }

        internal static XElement ReadXaml(Assembly assembly, string path)
        {
            using (Stream stream = assembly.GetManifestResourceStream(path))
                return XDocument.Load(stream).Root;
        }

        private static void Fill(object target, XElement element, object component)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                // This stub skips dotted names such as attached properties and braced markup
                // extensions, and sets only string-typed properties; Silverlight's XAML parser
                // applies them all.
                if (attribute.IsNamespaceDeclaration || name.Contains('.') || attribute.Value.StartsWith("{"))
                    continue;
                EventInfo handler = target.GetType().GetEvent(name);
                PropertyInfo property = target.GetType().GetProperty(name);
                if (handler != null)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                else if (property != null && property.CanWrite && property.PropertyType.IsAssignableFrom(typeof(string)))
                    property.SetValue(target, attribute.Value);
            }
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                if (!name.Contains('.'))
                    ((FrameworkElement)target).Items.Add((FrameworkElement)Create(child, component));
                else if (target.GetType().GetProperty(name.Substring(name.IndexOf('.') + 1))?.GetValue(target) is IList list)
                    foreach (XElement item in child.Elements())
                        list.Add(Create(item, component));
            }
        }

        private static object Create(XElement element, object component)
        {
            string space = element.Name.NamespaceName;
            // This stub ignores the assembly part of a clr-namespace and looks only in its own
            // assembly; Silverlight loads the type from the named assembly.
            space = space.StartsWith("clr-namespace:") ? space.Substring(14).Split(';')[0] : "System.Windows.Controls";
            object created = Activator.CreateInstance(typeof(Application).Assembly.GetType(space + "." + element.Name.LocalName, true));
            Fill(created, element, component);
            return created;
        }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }

        // A panel's children, a page's content or a frame's page.
        internal List<FrameworkElement> Items { get; } = new List<FrameworkElement>();

        public object FindName(string name)
        {
            foreach (FrameworkElement item in Items)
            {
                object found = item.Name == name ? item : item.FindName(name);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public enum MessageBoxButton
    {
        OK
    }

    public enum MessageBoxResult
    {
        OK
    }

    // Writes the caption, when there is one, and the text to standard output.
    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            Console.WriteLine(messageBoxText);
            // This stub returns OK at once, whereas the phone waits until the user dismisses the
            // dialog.
            return MessageBoxResult.OK;
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine(caption);
            return Show(messageBoxText);
        }
    }
}

namespace System.Windows.Controls
{
    public class Grid : FrameworkElement
    {
    }

    public class StackPanel : FrameworkElement
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        internal void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}

// MainPage.xaml.cs names these in using lines; a namespace is seen in a referenced assembly only through a type in it.
namespace System.Windows.Documents
{
    internal static class NamespaceMarker
    {
    }
}

namespace System.Windows.Ink
{
    internal static class NamespaceMarker
    {
    }
}

namespace System.Windows.Media.Animation
{
    internal static class NamespaceMarker
    {
    }
}
