using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using GridViewDemos;
using GridViewDemos.Web;
using Silverlight;
using Telerik.Windows.Controls;
using Xunit;

public class MainPageTests
{
    /// <summary>
    /// One service is shared by every test: the static field starts it on first use of the class,
    /// and its listener thread is a background thread, so it runs until the test process ends.
    /// </summary>
    private static readonly Uri Service = StartService();

    private static Uri StartService()
    {
        var address = FreeAddress();
        ProductsDataService.Program.Start(address.ToString(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Northwind.xml"));
        return address;
    }

    /// <summary>
    /// Port 0 makes the system pick an unused port, and the listener is stopped so nothing holds
    /// it. StartService then binds it, while the load-error test leaves it without a server.
    /// </summary>
    private static Uri FreeAddress()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return new Uri("http://127.0.0.1:" + port + "/");
    }

    /// <summary>Starts the application as the plug-in does, with what it prints going to output.</summary>
    private static Application Start(Uri page, out StringWriter output)
    {
        // Console.SetOut is process-wide, so each test's writer replaces the previous one.
        Console.SetOut(output = new StringWriter());
        return Plugin.Start(typeof(App).Assembly, page);
    }

    private static RadGridView Grid(Application app) => (RadGridView)app.RootVisual.FindName("gridView1");

    [Fact]
    public void StartShowsMainPageWithTheRegisteredWebContext()
    {
        var app = Start(Service, out _);
        Assert.IsType<MainPage>(app.RootVisual);
        Assert.Same(app.ApplicationLifetimeObjects[0], WebContext.Current);
    }

    [Fact]
    public void ButtonShowsFourPeople()
    {
        var app = Start(Service, out _);
        Assert.True(Plugin.Click("Show people"));
        Assert.Equal(new[] { "John", "Doe", "Tom", "Smith" }, Grid(app).ItemsSource.Cast<Person>().Select(p => p.FirstName));
    }

    [Fact]
    public void QueuedExceptionIsHandledAndReportedToThePageScript()
    {
        Start(Service, out var output);
        Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("a \"b\" c\\d\r\ne"));
        Plugin.RunQueue();
        // The expected text is a 'b' c\\d\ne: double quotes become apostrophes, the backslash is
        // doubled and CR LF becomes the two characters \n.
        Assert.Contains("throw new Error(\"Unhandled Error in Silverlight Application a 'b' c\\\\d\\ne", output.ToString());
    }

    [Fact]
    public void PageLoadsProductsInNameOrderWithoutDiscontinuedOnes()
    {
        var app = Start(Service, out _);
        var products = Grid(app).ItemsSource.Cast<Alphabetical_list_of_product>().ToList();
        // The service drops discontinued products and orders the rest by ProductName.
        Assert.Equal(new[] { "Aniseed Syrup", "Chai", "Chang", "Queso Cabrales" }, products.Select(p => p.ProductName));
        Assert.Equal(new[] { "Condiments", "Beverages", "Beverages", "Dairy Products" }, products.Select(p => p.CategoryName));
        // Casting a missing UnitPrice attribute to decimal? gives null.
        Assert.Null(products[3].UnitPrice);
    }

    [Fact]
    public void LoadedProductsAreReadOnlyAndLoadedOnce()
    {
        var app = Start(Service, out _);
        var source = (DomainDataSource)app.RootVisual.FindName("alphabetical_list_of_productDomainDataSource");
        var products = ((ProductsDataContext)source.DomainContext).Alphabetical_list_of_products;
        var product = products.First();
        Assert.Throws<InvalidOperationException>(() => product.UnitPrice = 1m);
        source.Load();
        Assert.Equal(4, products.Count());
        // The second Load merges by identity, so EntitySet.Merge returns the instances already
        // held: the count stays 4 and Data[0] is the same object.
        Assert.Same(product, source.Data[0]);
    }

    [Fact]
    public void LoadErrorWithoutServiceIsShownAndHandled()
    {
        Start(FreeAddress(), out var output);
        Assert.Contains("Load Error: System.Net.WebException", output.ToString());
        Assert.DoesNotContain("Unhandled Error", output.ToString());
        Assert.True(Plugin.Click("Show people"));
    }

    [Fact]
    public void ProductValidatesItsValuesAndHasAnIdentityOnlyWithBothNames()
    {
        var product = new Alphabetical_list_of_product();
        Assert.Throws<ValidationException>(() => product.QuantityPerUnit = new string('x', 21));
        product.CategoryName = "Beverages";
        Assert.Null(product.GetIdentity());
        product.ProductName = "Chai";
        // EntityKey compares its value arrays element by element, so an equal list matches and a
        // different first value does not.
        Assert.Equal(EntityKey.Create("Beverages", false, 0, "Chai"), product.GetIdentity());
        Assert.NotEqual(EntityKey.Create("Condiments", false, 0, "Chai"), product.GetIdentity());
        Assert.Throws<ValidationException>(() => product.ProductName = null);
        // The failed assignment left the earlier name in place.
        Assert.Equal("Chai", product.ProductName);
    }
}
