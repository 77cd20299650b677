namespace GridViewDemos.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using System.ServiceModel.DomainServices.Client;

    /// <summary>
    /// Represents the DomainContext wrapper for the 'ProductsDataContext' DomainService.
    /// </summary>
    public sealed class ProductsDataContext : DomainContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductsDataContext"/> class.
        /// </summary>
        public ProductsDataContext() : this(new WebDomainClient<IProductsDataServiceContract>(new System.Uri("GridViewDemos-Web-ProductsDataService.svc", System.UriKind.Relative))) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductsDataContext"/> class with the specified service URI.
        /// </summary>
        /// <param name="serviceUri">URI pointing to the 'ProductsDataContext' DomainService endpoint.</param>
        public ProductsDataContext(System.Uri serviceUri) : this(new WebDomainClient<IProductsDataServiceContract>(serviceUri)) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductsDataContext"/> class using the specified service client.
        /// </summary>
        /// <param name="domainClient">The DomainClient instance used to communicate with the 'ProductsDataContext' DomainService.</param>
        public ProductsDataContext(DomainClient domainClient) : base(domainClient) {
        }

        /// <summary>
        /// Gets a collection that represents the 'Alphabetical_list_of_products' entity set.
        /// </summary>
        public EntitySet<Alphabetical_list_of_product> Alphabetical_list_of_products {
            get {
                // Returns the same set that loaded entities are merged into, so it holds every
                // product loaded so far, not only the latest result.
                return EntityContainer.GetEntitySet<Alphabetical_list_of_product>();
            }
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{Alphabetical_list_of_product}"/> to query the 'GetAlphabetical_list_of_products' operation.
        /// </summary>
        public EntityQuery<Alphabetical_list_of_product> GetAlphabetical_list_of_productsQuery() {
            // Checks that this query method is allowed to be called from the client before the
            // query is built; the method takes no parameters.
            this.ValidateMethod("GetAlphabetical_list_of_productsQuery", null);
            // The name must match the server query operation exactly. No parameters are passed,
            // the query has no side effects and it is composable, so sorting, filtering and paging
            // can be added on the client before it is sent.
            return base.CreateQuery<Alphabetical_list_of_product>("GetAlphabetical_list_of_products", null, false, true);
        }

        /// <summary>
        /// Creates a new instance of the ProductsDataContext.ProductsDataContextEntityContainer.
        /// </summary>
        protected override EntityContainer CreateEntityContainer() {
            // Called by the base DomainContext to build its container; every entity set this
            // context exposes must be created there.
            return new ProductsDataContextEntityContainer();
        }

        /// <summary>
        /// Represents the service contract for the 'ProductsDataContext' DomainService.
        /// </summary>
        [ServiceContract()]
        public interface IProductsDataServiceContract
        {
            /// <summary>
            /// Invokes the 'GetAlphabetical_list_of_products' asynchronously.
            /// </summary>
            /// <param name="callback">Asynchronous operation callback method.</param>
            /// <param name="asyncState">Asynchronous operation user state.</param>
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/ProductsDataService/GetAlphabetical_list_of_productsDomainServiceFa" +
                "ult", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGet()]
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/ProductsDataService/GetAlphabetical_list_of_products", ReplyAction="http://tempuri.org/ProductsDataService/GetAlphabetical_list_of_productsResponse")]
            System.IAsyncResult BeginGetAlphabetical_list_of_products(System.AsyncCallback callback, object asyncState);

            /// <summary>
            /// Completes the asynchronous 'GetAlphabetical_list_of_products' request.
            /// </summary>
            /// <returns>A <see cref="QueryResult{Alphabetical_list_of_product}"/> containing the results of the invocation.</returns>
            QueryResult<Alphabetical_list_of_product> EndGetAlphabetical_list_of_products(System.IAsyncResult result);

            /// <summary>
            /// Invokes the 'SubmitChanges' asynchronously.
            /// </summary>
            /// <param name="changeSet">The set of changes in the <see cref="ChangeSetEntry"/> collection that need to be submitted.</param>
            /// <param name="callback">Asynchronous operation callback method.</param>
            /// <param name="asyncState">Asynchronous operation user state.</param>
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/ProductsDataService/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/ProductsDataService/SubmitChanges", ReplyAction="http://tempuri.org/ProductsDataService/SubmitChangesResponse")]
            System.IAsyncResult BeginSubmitChanges(IEnumerable<ChangeSetEntry> changeSet, System.AsyncCallback callback, object asyncState);

            /// <summary>
            /// Completes the asynchronous 'SubmitChanges' request.
            /// </summary>
            /// <returns>A collection of <see cref="ChangeSetEntry"/> objects.</returns>
            IEnumerable<ChangeSetEntry> EndSubmitChanges(System.IAsyncResult result);
        }

        /// <summary>
        /// Provides entity container for client entity sets matching those exposed by the 'ProductsDataContext' DomainService.
        /// </summary>
        internal sealed class ProductsDataContextEntityContainer : EntityContainer
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ProductsDataContextEntityContainer"/> class.
            /// </summary>
            public ProductsDataContextEntityContainer() {
                // EntitySetOperations.None makes the set read-only on the client, so adding,
                // editing or removing entities and then submitting fails even though the contract
                // declares SubmitChanges.
                this.CreateEntitySet<Alphabetical_list_of_product>(EntitySetOperations.None);
            }
        }
    }
}
