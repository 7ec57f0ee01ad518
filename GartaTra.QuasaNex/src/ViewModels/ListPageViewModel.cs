using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.QuasaNex.Resources.Strings;

namespace GartaTra.QuasaNex.ViewModels;

/// <summary>
/// Base of the screens that show one list: the items, the refreshing state, the error shown in the
/// empty view with its retry, and the title shown over a non-empty list.
/// </summary>
public abstract partial class ListPageViewModel<T> : BasePageViewModel
{
    [ObservableProperty] private ObservableCollection<T> _items = [];
    [ObservableProperty] private bool _isRefreshing;
    [ObservableProperty] private bool _hasError;
    [ObservableProperty] private string _errorMessage = string.Empty;
    [ObservableProperty] private bool _showTitle;

    protected ListPageViewModel(IAlertService alertService, ILoadingService loadingService, INavigationService navigationService)
        : base(alertService, loadingService, navigationService)
    {
    }

    /// <summary>
    /// The list's items, or false and the message to show.
    /// </summary>
    protected abstract Task<(bool Success, IEnumerable<T> Items, string ErrorMessage)> GetItems();

    /// <summary>
    /// Raises IsRefreshing: the page's RefreshView bound to it then runs LoadCommand, which reads the
    /// list once.
    /// </summary>
    protected Task Load()
    {
        IsRefreshing = true;
        return Task.CompletedTask;
    }

    [RelayCommand]
    private Task LoadAsync() => ExecuteTaskSafely(async () =>
    {
        try
        {
            var (success, items, errorMessage) = await GetItems();
            HasError = !success;
            ErrorMessage = success ? string.Empty : string.IsNullOrEmpty(errorMessage) ? AppResources.GenericAlertMessage : errorMessage;
            Items = new ObservableCollection<T>(items ?? []);
            ShowTitle = Items.Count > 0;
        }
        catch
        {
            HasError = true;
            ErrorMessage = AppResources.GenericAlertMessage;
            throw;
        }
        finally
        {
            IsRefreshing = false;
        }
    }, false, false, false);

    [RelayCommand]
    private Task Reload() => Load();
}
