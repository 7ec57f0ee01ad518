using CommunityToolkit.Maui.Views;
using Microsoft.Maui.ApplicationModel;
using Mopups.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.UI.Popups;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace GartaTra.QuasaNex.Services;

public class LoadingService : ILoadingService
{
  /// <summary>
  /// One popup instance is reused by every Show call.
  /// </summary>
  private readonly LoadingPopup _loadingPopup = new LoadingPopup();

  public bool IsLoading { get; set; }

  public LoadingService()
  {
  }

  public Task<IDisposable> Show()
  {
    return MainThread.InvokeOnMainThreadAsync<IDisposable>(async () =>
    {
      IsLoading = true;
      // A task started while another's loading is still up (a page that loads on appearing, opened
      // from one that loads) shares the popup already on the stack.
      if (!MopupService.Instance.PopupStack.Contains(_loadingPopup))
        await MopupService.Instance.PushAsync(_loadingPopup, true);
      return this;
    });
  }

  public void Dispose()
  {
    // Removal only happens if the popup is on the stack, so a repeat Dispose does nothing. It runs
    // later on the main thread, so IsLoading stays true after this returns.
    MainThread.BeginInvokeOnMainThread(async () =>
    {
      if (_loadingPopup is not null && MopupService.Instance.PopupStack.Contains(_loadingPopup))
      {
        await MopupService.Instance.RemovePageAsync(_loadingPopup, true);
      }

      IsLoading = false;
    });

    GC.SuppressFinalize(this);
  }
}
