using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace GartaTra.Validation.Extensions
{
    /// <summary>
    /// ObservableCollection whose whole content can be replaced with one Reset notification, so a
    /// bound list redraws once instead of once per item.
    /// </summary>
    public class ObservableCollectionExt<T> : ObservableCollection<T>
    {
        public void Reset(IEnumerable<T> items)
        {
            Items.Clear();
            foreach (var item in items ?? [])
                Items.Add(item);

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
