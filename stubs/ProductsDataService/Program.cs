// Stand-in for the application's web service, whose server part is not in the repository: it
// answers the domain service's query with Northwind's "Alphabetical list of products" view,
// computed at each request from a data file of Categories and Products.
// Usage: ProductsDataService.exe <address, such as http://127.0.0.1:8080/> <data file>
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml.Linq;

namespace ProductsDataService
{
    public static class Program
    {
        private const string QueryPath = "/GridViewDemos-Web-ProductsDataService.svc/GetAlphabetical_list_of_products";

        public static void Main(string[] args)
        {
            Start(args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Starts answering requests at the address on a background thread.</summary>
        public static void Start(string address, string dataFile)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    Answer(listener.GetContext(), dataFile);
                }
            }) { IsBackground = true }.Start();
        }

        private static void Answer(HttpListenerContext context, string dataFile)
        {
            var response = context.Response;
            try
            {
                if (context.Request.Url.AbsolutePath != QueryPath)
                {
                    response.StatusCode = 404;
                }
                else
                {
                    var result = new QueryResult { RootResults = AlphabeticalListOfProducts(XElement.Load(dataFile)) };
                    new DataContractSerializer(typeof(QueryResult)).WriteObject(response.OutputStream, result);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                response.StatusCode = 500;
            }
            response.Close();
        }

        /// <summary>The products that are not discontinued, with their category's name, in name order.</summary>
        private static List<Product> AlphabeticalListOfProducts(XElement data) =>
            (from p in data.Elements("Product")
             join c in data.Elements("Category") on (int?)p.Attribute("CategoryID") equals (int?)c.Attribute("CategoryID")
             where !(bool)p.Attribute("Discontinued")
             orderby (string)p.Attribute("ProductName")
             select new Product
             {
                 CategoryID = (int?)p.Attribute("CategoryID"),
                 CategoryName = (string)c.Attribute("CategoryName"),
                 Discontinued = (bool)p.Attribute("Discontinued"),
                 ProductID = (int)p.Attribute("ProductID"),
                 ProductName = (string)p.Attribute("ProductName"),
                 QuantityPerUnit = (string)p.Attribute("QuantityPerUnit"),
                 ReorderLevel = (short?)(int?)p.Attribute("ReorderLevel"),
                 SupplierID = (int?)p.Attribute("SupplierID"),
                 UnitPrice = (decimal?)p.Attribute("UnitPrice"),
                 UnitsInStock = (short?)(int?)p.Attribute("UnitsInStock"),
                 UnitsOnOrder = (short?)(int?)p.Attribute("UnitsOnOrder"),
             }).ToList();
    }

    [DataContract(Name = "QueryResultOfAlphabetical_list_of_product", Namespace = "DomainServices")]
    public sealed class QueryResult
    {
        [DataMember] public List<Product> RootResults;
    }

    [DataContract(Name = "Alphabetical_list_of_product", Namespace = "http://schemas.datacontract.org/2004/07/GridViewDemos.Web")]
    public sealed class Product
    {
        [DataMember] public int? CategoryID;
        [DataMember] public string CategoryName;
        [DataMember] public bool Discontinued;
        [DataMember] public int ProductID;
        [DataMember] public string ProductName;
        [DataMember] public string QuantityPerUnit;
        [DataMember] public short? ReorderLevel;
        [DataMember] public int? SupplierID;
        [DataMember] public decimal? UnitPrice;
        [DataMember] public short? UnitsInStock;
        [DataMember] public short? UnitsOnOrder;
    }
}
