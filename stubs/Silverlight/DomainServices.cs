// Working replacement for the WCF RIA Services client: entities, their keys and sets, the domain
// context, and a web client that runs a query as an HTTP GET and reads the answer with the
// DataContract serializer.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;

namespace System.ServiceModel.DomainServices.Client
{
    [DataContract]
    public abstract class Entity : INotifyPropertyChanged
    {
        /// <summary>The operations of the set this entity belongs to; null while it belongs to none.</summary>
        internal EntitySetOperations? SetOperations;

        public event PropertyChangedEventHandler PropertyChanged;

        public abstract object GetIdentity();

        protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        protected void RaiseDataMemberChanging(string propertyName)
        {
            if ((SetOperations & EntitySetOperations.Edit) == EntitySetOperations.None)
            {
                throw new InvalidOperationException("The set of " + GetType().Name + " does not allow " + propertyName + " to be edited.");
            }
        }

        protected void RaiseDataMemberChanged(string propertyName) => RaisePropertyChanged(propertyName);

        /// <summary>Checks the value against the property's validation attributes.</summary>
        protected void ValidateProperty(string propertyName, object value) =>
            Validator.ValidateProperty(value, new ValidationContext(this, null, null) { MemberName = propertyName });
    }

    public sealed class EntityKey
    {
        private readonly object[] keyValues;

        private EntityKey(object[] keyValues)
        {
            this.keyValues = keyValues;
        }

        public static EntityKey Create(params object[] keyValues) => new EntityKey(keyValues);

        public override bool Equals(object obj) => obj is EntityKey other && StructuralComparisons.StructuralEqualityComparer.Equals(keyValues, other.keyValues);

        public override int GetHashCode() => StructuralComparisons.StructuralEqualityComparer.GetHashCode(keyValues);
    }

    [Flags]
    public enum EntitySetOperations { None = 0, Edit = 2 }

    /// <summary>The entities loaded so far, one for each identity.</summary>
    public sealed class EntitySet<T> : IEnumerable<T> where T : Entity
    {
        private readonly EntitySetOperations operations;
        private readonly List<T> entities = new List<T>();
        private readonly Dictionary<object, T> byIdentity = new Dictionary<object, T>();

        internal EntitySet(EntitySetOperations operations)
        {
            this.operations = operations;
        }

        /// <summary>Returns the entity of that identity already in the set, else adds this one.</summary>
        internal T Merge(T entity)
        {
            object identity = entity.GetIdentity();
            if (!byIdentity.TryGetValue(identity, out var known))
            {
                entity.SetOperations = operations;
                byIdentity.Add(identity, known = entity);
                entities.Add(entity);
            }
            return known;
        }

        public IEnumerator<T> GetEnumerator() => entities.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class EntityContainer
    {
        private readonly Dictionary<Type, object> entitySets = new Dictionary<Type, object>();

        protected void CreateEntitySet<T>(EntitySetOperations supportedOperations) where T : Entity =>
            entitySets.Add(typeof(T), new EntitySet<T>(supportedOperations));

        public EntitySet<T> GetEntitySet<T>() where T : Entity => (EntitySet<T>)entitySets[typeof(T)];
    }

    public abstract class DomainContext
    {
        private readonly DomainClient domainClient;
        private EntityContainer entityContainer;

        protected DomainContext(DomainClient domainClient)
        {
            this.domainClient = domainClient;
        }

        public EntityContainer EntityContainer => entityContainer ?? (entityContainer = CreateEntityContainer());

        protected abstract EntityContainer CreateEntityContainer();

        /// <summary>The generated query methods call this with their parameters; the one query here has none.</summary>
        protected void ValidateMethod(string methodName, IDictionary<string, object> parameters)
        {
        }

        /// <summary>
        /// The parameters and both flags are ignored here, whereas RIA Services keeps them on the
        /// query.
        /// </summary>
        protected EntityQuery<T> CreateQuery<T>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable) where T : Entity =>
            new EntityQuery<T>(this, queryName);

        /// <summary>Runs the query through the client and merges the result into its entity set.</summary>
        internal List<T> Load<T>(EntityQuery<T> query) where T : Entity =>
            domainClient.Query<T>(query.QueryName).Select(EntityContainer.GetEntitySet<T>().Merge).ToList();
    }

    public abstract class EntityQuery
    {
        /// <summary>
        /// Loading here is synchronous and returns the entities, whereas RIA Services'
        /// DomainContext.Load is asynchronous and returns a LoadOperation.
        /// </summary>
        internal abstract IEnumerable Load();
    }

    public sealed class EntityQuery<T> : EntityQuery where T : Entity
    {
        private readonly DomainContext domainContext;

        internal EntityQuery(DomainContext domainContext, string queryName)
        {
            this.domainContext = domainContext;
            QueryName = queryName;
        }

        internal string QueryName { get; }

        internal override IEnumerable Load() => domainContext.Load(this);
    }

    public abstract class DomainClient
    {
        protected internal abstract IEnumerable<T> Query<T>(string queryName);
    }

    public sealed class WebDomainClient<TContract> : DomainClient where TContract : class
    {
        private readonly Uri serviceUri;

        public WebDomainClient(Uri serviceUri)
        {
            this.serviceUri = serviceUri;
        }

        /// <summary>GETs {service address}/{query name}; a relative service address resolves against the page's.</summary>
        protected internal override IEnumerable<T> Query<T>(string queryName)
        {
            using (var client = new WebClient())
            using (var response = client.OpenRead(new Uri(Silverlight.Plugin.Page, serviceUri) + "/" + queryName))
            {
                return ((QueryResult<T>)new DataContractSerializer(typeof(QueryResult<T>)).ReadObject(response)).RootResults;
            }
        }
    }

    [DataContract(Name = "QueryResultOf{0}", Namespace = "DomainServices")]
    public sealed class QueryResult<T>
    {
        [DataMember]
        public IEnumerable<T> RootResults { get; set; }
    }

    public sealed class ChangeSetEntry
    {
    }

    public sealed class DomainServiceFault
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RoundtripOriginalAttribute : Attribute
    {
    }
}

namespace System.ServiceModel.DomainServices.Client.ApplicationServices
{
    public abstract class WebContextBase
    {
        /// <summary>Each constructed context becomes the current one.</summary>
        protected WebContextBase()
        {
            Current = this;
        }

        public static WebContextBase Current { get; private set; }
    }
}
