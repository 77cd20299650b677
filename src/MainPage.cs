/*
 * Shows a user control whose domain data source load errors are reported in a message box instead
 * of escaping, and whose button fills the grid with a fixed list of four Person records built in
 * memory.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Controls.DomainServices;
using GridViewDemos.Web;
using Telerik.Windows.Controls.GridView;

namespace GridViewDemos
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }

        private void alphabetical_list_of_productDomainDataSource_LoadedData(object sender, LoadedDataEventArgs e)
        {
            if (e.HasError)
            {
                MessageBox.Show(e.Error.ToString(), "Load Error", MessageBoxButton.OK);
                // Marking the error handled stops the data source from rethrowing it after the
                // message box closes.
                e.MarkErrorAsHandled();
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Each click builds a new list and replaces the grid's whole items source, so earlier
            // rows are not kept.
            gridView1.ItemsSource = PersonService.GetPersonData();
        }
    }

    public class Person
    {
        public string ID { get; set; }
        public string FirstName { get; set; }
    }
    public class PersonService
    {
        public static List<Person> GetPersonData()
        {
            List<Person> personData = new List<Person>();
            personData.Add(new Person { ID = "1", FirstName = "John" });
            personData.Add(new Person { ID = "2", FirstName = "Doe" });
            personData.Add(new Person { ID = "3", FirstName = "Tom" });
            personData.Add(new Person { ID = "4", FirstName = "Smith" });

            return personData;
        }
    }
}
