// Working replacement for RIA Services' DomainDataSource: it loads its context's query into Data.
using System.Collections.ObjectModel;
using System.Reflection;
using System.ServiceModel.DomainServices.Client;

namespace System.Windows.Controls
{
    public class DomainDataSource : FrameworkElement
    {
        private bool autoLoad;

        public DomainContext DomainContext { get; set; }

        /// <summary>The name of the context's method that creates the query.</summary>
        public string QueryName { get; set; }

        /// <summary>When set, the load is queued, so it runs once the view is loaded.</summary>
        public bool AutoLoad
        {
            get => autoLoad;
            set
            {
                autoLoad = value;
                if (value)
                {
                    Deployment.Current.Dispatcher.BeginInvoke(Load);
                }
            }
        }

        public ObservableCollection<object> Data { get; } = new ObservableCollection<object>();

        public event EventHandler<LoadedDataEventArgs> LoadedData;

        /// <summary>Loads the query into Data, raises LoadedData and rethrows an error that no handler marked handled.</summary>
        public void Load()
        {
            Exception error = null;
            try
            {
                var query = (EntityQuery)DomainContext.GetType().GetMethod(QueryName).Invoke(DomainContext, null);
                var entities = query.Load();
                Data.Clear();
                foreach (var entity in entities)
                {
                    Data.Add(entity);
                }
            }
            catch (Exception e)
            {
                error = e is TargetInvocationException ? e.InnerException : e;
            }
            var args = new LoadedDataEventArgs(error);
            LoadedData?.Invoke(this, args);
            if (args.HasError && !args.IsErrorHandled)
            {
                throw error;
            }
        }
    }

    public sealed class LoadedDataEventArgs : EventArgs
    {
        internal LoadedDataEventArgs(Exception error)
        {
            Error = error;
        }

        public Exception Error { get; }
        public bool HasError => Error != null;
        internal bool IsErrorHandled { get; private set; }

        public void MarkErrorAsHandled() => IsErrorHandled = true;
    }
}
