using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace TeltaTro.MelsaNex.Controllers
{
    /// <summary>
    /// What the open-tables list view shows.
    /// </summary>
    public class TlvViewInfo
    {
        private TlvTableCollection m_TableCollection = new TlvTableCollection();

        public TlvTableCollection TableCollection
        {
            get
            {
                return m_TableCollection;
            }
        }
    }

    /// <summary>
    /// The rows of the open-tables list. Change notifications can be held while many rows change,
    /// so the view refreshes once.
    /// </summary>
    public class TlvTableCollection : ObservableCollection<TlvTableDefinition>
    {
        private bool _suspended;
        private bool _changed;

        public void SuspendCollectionChangeNotification()
        {
            _suspended = true;
        }

        /// <summary>
        /// Releases held notifications, raising one Reset when anything changed while they were
        /// held.
        /// </summary>
        public void NotifyChanges()
        {
            _suspended = false;
            if (_changed)
            {
                _changed = false;
                OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_suspended)
                _changed = true;
            else
                base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (!_suspended)
                base.OnPropertyChanged(e);
        }
    }
}
