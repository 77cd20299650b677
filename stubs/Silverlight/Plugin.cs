// Stand-in for the Silverlight browser plug-in: it starts the application, runs the dispatcher's
// queue, prints the page as text and clicks a button whose content is typed on standard input.
// Usage: Silverlight.exe <application .dll> <page address>
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace Silverlight
{
    public static class Plugin
    {
        /// <summary>The page's address, against which relative service addresses resolve.</summary>
        internal static Uri Page;

        public static void Main(string[] args)
        {
            var application = Start(Assembly.LoadFrom(args[0]), new Uri(args[1]));
            Console.Write(Show());
            for (string line; (line = Console.ReadLine()) != null;)
            {
                if (Click(line))
                {
                    Console.Write(Show());
                }
            }
            application.OnExit();
        }

        /// <summary>Creates the assembly's application, raises Startup and runs the queue.</summary>
        public static Application Start(Assembly assembly, Uri page)
        {
            Page = page;
            Deployment.Current = new Deployment();
            var type = assembly.GetTypes().Single(t => t.IsSubclassOf(typeof(Application)));
            Run(() => Activator.CreateInstance(type));
            Run(Application.Current.OnStartup);
            RunQueue();
            return Application.Current;
        }

        public static void RunQueue()
        {
            var queue = Deployment.Current.Dispatcher.Queue;
            while (queue.Count > 0)
            {
                Run(queue.Dequeue());
            }
        }

        /// <summary>Clicks the page's button with this content, if there is one, and runs the queue.</summary>
        public static bool Click(string content)
        {
            var button = Tree(Application.Current.RootVisual, "").Select(e => e.Key).OfType<ButtonBase>().FirstOrDefault(b => Equals(b.Content, content));
            if (button != null)
            {
                Run(button.OnClick);
                RunQueue();
            }
            return button != null;
        }

        /// <summary>Each element of the page, indented by its depth.</summary>
        private static string Show()
        {
            var page = new StringBuilder();
            foreach (var element in Tree(Application.Current.RootVisual, ""))
            {
                page.Append(element.Value).AppendLine(element.Key.ToString().Replace("\n", "\n" + element.Value));
            }
            return page.ToString();
        }

        /// <summary>An exception goes to Application.UnhandledException; left unhandled, it stops the application.</summary>
        private static void Run(Action work)
        {
            try
            {
                work();
            }
            catch (Exception e) when (Application.Current.OnUnhandledException(e is TargetInvocationException ? e.InnerException : e))
            {
            }
        }

        private static IEnumerable<KeyValuePair<FrameworkElement, string>> Tree(FrameworkElement element, string indent)
        {
            yield return new KeyValuePair<FrameworkElement, string>(element, indent);
            var content = XamlLoader.ContentProperty(element.GetType())?.GetValue(element);
            foreach (var child in (content as IList ?? new[] { content }).OfType<FrameworkElement>())
            {
                foreach (var descendant in Tree(child, indent + "  "))
                {
                    yield return descendant;
                }
            }
        }
    }
}
