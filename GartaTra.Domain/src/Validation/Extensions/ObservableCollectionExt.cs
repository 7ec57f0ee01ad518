using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace GartaTra.Validation.Extensions
{
    /// <summary>
    /// An observable collection whose items can be replaced at once, with one Reset notification.
    /// </summary>
    public class ObservableCollectionExt<T> : ObservableCollection<T>
    {
        public void Reset(IEnumerable<T> items)
        {
            Items.Clear();
            foreach (var item in items)
                Items.Add(item);
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
