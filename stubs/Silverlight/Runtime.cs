// Stand-in for the Silverlight runtime: only the members that src/ and its views use. It draws
// nothing; the plug-in stand-in (Plugin.cs) shows the page as text.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace System.Windows
{
    public class Application
    {
        internal static Application Current;

        public Application()
        {
            Current = this;
        }

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public FrameworkElement RootVisual { get; set; }

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        /// <summary>Loads the view that "/Assembly;component/Path" names, embedded under Path, onto the component.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            var assembly = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == parts[0]);
            using (var view = assembly.GetManifestResourceStream(parts[1]))
            {
                XamlLoader.Load(component, view);
            }
        }

        internal void OnStartup() => Startup?.Invoke(this, new StartupEventArgs());

        internal void OnExit() => Exit?.Invoke(this, EventArgs.Empty);

        /// <summary>Raises UnhandledException and tells whether a handler marked the exception handled.</summary>
        internal bool OnUnhandledException(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(exception);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exception)
        {
            ExceptionObject = exception;
        }

        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public sealed class Deployment
    {
        public static Deployment Current { get; internal set; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    /// <summary>Queues work for the plug-in to run after the current work.</summary>
    public sealed class Dispatcher
    {
        internal readonly Queue<Action> Queue = new Queue<Action>();

        /// <summary>
        /// This returns nothing, whereas Silverlight's Dispatcher.BeginInvoke returns a
        /// DispatcherOperation.
        /// </summary>
        public void BeginInvoke(Action work) => Queue.Enqueue(work);
    }

    public enum MessageBoxButton { OK }

    public enum MessageBoxResult { OK = 1 }

    /// <summary>Stand-in for the dialog: it prints caption and text and answers OK.</summary>
    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine(caption + ": " + messageBoxText);
            return MessageBoxResult.OK;
        }
    }

    public class FrameworkElement
    {
        internal Dictionary<string, object> Names;

        public string Name { get; set; }

        public object FindName(string name) => Names != null && Names.TryGetValue(name, out var element) ? element : null;

        /// <summary>
        /// This gives the short type name and Name, whereas Silverlight's elements give their full
        /// type name.
        /// </summary>
        public override string ToString() => (GetType().Name + " " + Name).Trim();
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    /// <summary>Stand-in for the page's script engine: it prints the script it is given.</summary>
    public sealed class HtmlWindow
    {
        public void Eval(string code) => Console.WriteLine(code);
    }
}

namespace System.Windows.Controls.Primitives
{
    [ContentProperty("Content")]
    public abstract class ButtonBase : FrameworkElement
    {
        public object Content { get; set; }

        public event EventHandler<RoutedEventArgs> Click;

        internal void OnClick() => Click?.Invoke(this, new RoutedEventArgs());

        public override string ToString() => "[" + Content + "]";
    }
}

namespace System.Windows.Controls
{
    public class Button : ButtonBase
    {
    }

    [ContentProperty("Content")]
    public class UserControl : FrameworkElement
    {
        public FrameworkElement Content { get; set; }
    }

    [ContentProperty("Children")]
    public class Grid : FrameworkElement
    {
        public IList Children { get; } = new List<FrameworkElement>();
    }
}
