// Stand-in for the grid control: it keeps its ItemsSource and shows it as text, one column for
// each public property that the items' type declares.
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace Telerik.Windows.Controls
{
    public class RadGridView : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }

        public override string ToString()
        {
            var items = ItemsSource?.Cast<object>().ToList();
            if (items == null || items.Count == 0)
            {
                return base.ToString();
            }
            var columns = items[0].GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            var rows = items.Select(item => columns.Select(c => c.GetValue(item)));
            return base.ToString() + string.Concat(new[] { columns.Select(c => (object)c.Name) }.Concat(rows).Select(r => "\n  " + string.Join(" | ", r)));
        }
    }
}
