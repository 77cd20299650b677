// Stand-in for Silverlight's XAML parser: it builds a view onto its component, with the
// elements, attributes, event handlers, names, content and property elements the views use, and
// {Binding Path, ElementName=...} applied once the tree is built.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace System.Windows.Markup
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    internal sealed class XamlLoader
    {
        private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        private readonly object component;
        private readonly Dictionary<string, object> names = new Dictionary<string, object>();
        private readonly List<Action> bindings = new List<Action>();

        private XamlLoader(object component)
        {
            this.component = component;
        }

        internal static void Load(object component, Stream view)
        {
            var document = new XmlDocument();
            document.Load(view);
            var loader = new XamlLoader(component);
            loader.Fill(component, document.DocumentElement);
            if (component is FrameworkElement element)
            {
                element.Names = loader.names;
            }
            loader.bindings.ForEach(bind => bind());
        }

        internal static PropertyInfo ContentProperty(Type type) =>
            type.GetProperty(type.GetCustomAttribute<ContentPropertyAttribute>()?.Name ?? "", BindingFlags.Public | BindingFlags.Instance);

        private object Create(XmlElement element)
        {
            string uri = element.NamespaceURI;
            string space = uri.StartsWith("clr-namespace:") ? uri.Substring(14).Split(';')[0] : "System.Windows.Controls";
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(space + "." + element.LocalName)).First(t => t != null);
            object instance = Activator.CreateInstance(type);
            Fill(instance, element);
            return instance;
        }

        private void Fill(object instance, XmlElement element)
        {
            var type = instance.GetType();
            foreach (XmlAttribute attribute in element.Attributes)
            {
                string name = attribute.LocalName, value = attribute.Value;
                if (attribute.Name.StartsWith("xmlns") || (attribute.NamespaceURI == XamlNamespace && name != "Name"))
                {
                    continue;
                }
                if (name == "Name")
                {
                    names.Add(value, instance);
                }
                var eventInfo = type.GetEvent(name);
                var property = type.GetProperty(name);
                if (eventInfo != null)
                {
                    var method = component.GetType().GetMethod(value, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                    eventInfo.AddEventHandler(instance, Delegate.CreateDelegate(eventInfo.EventHandlerType, component, method));
                }
                else if (value.StartsWith("{Binding"))
                {
                    var parts = value.Substring(8).TrimEnd('}').Split(',').Select(p => p.Trim().Split('=')).ToArray();
                    string path = parts.First(p => p.Length == 1)[0];
                    string source = parts.First(p => p[0] == "ElementName")[1];
                    // The binding copies the source value once, after the tree is built, whereas
                    // Silverlight's bindings follow later changes to the source.
                    bindings.Add(() => property.SetValue(instance, names[source].GetType().GetProperty(path).GetValue(names[source])));
                }
                else if (property != null)
                {
                    // Convert.ChangeType is the only conversion, so a property type that needs a
                    // type converter fails here, whereas Silverlight's parser converts the string.
                    property.SetValue(instance, Convert.ChangeType(value, property.PropertyType));
                }
            }
            foreach (var child in element.ChildNodes.OfType<XmlElement>())
            {
                int dot = child.LocalName.IndexOf('.');
                var property = dot < 0 ? ContentProperty(type) : type.GetProperty(child.LocalName.Substring(dot + 1));
                var values = dot < 0 ? new[] { child } : child.ChildNodes.OfType<XmlElement>();
                foreach (var value in values.Select(Create))
                {
                    if (property.GetValue(instance) is IList list)
                    {
                        list.Add(value);
                    }
                    else
                    {
                        property.SetValue(instance, value);
                    }
                }
            }
        }
    }
}
