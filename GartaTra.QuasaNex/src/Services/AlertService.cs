/*
 * Shows alert and snackbar views by adding them over cell (0,0) of a host Grid assigned to
 * Content, awaiting the alert's own ShowAlert call, and then removing it. ShowAlertError and
 * ShowSnack build a styled view, pass it through ShowAlert and call DismissAlert inside the using
 * block, so removal follows once the awaited show has finished. Only the latest alert is held in
 * _alert, so DismissAlert removes just that one.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.UI.Alerts;
using GartaTra.UI.Enums;

namespace GartaTra.QuasaNex.Services;

public class AlertService : ObservableObject, IAlertService
{
  /// <summary>
  /// Starts as an empty ContentView, which is not a Grid, so nothing is shown until a Grid host is
  /// assigned.
  /// </summary>
  private View? _content = new ContentView();
  private View? _alert;

  public View? Content
  {
    get => _content;

    set => SetProperty(ref _content, value);
  }

  public AlertService()
  {
  }


  /// <summary>
  /// Non-BaseAlertEltenor views and non-Grid content are only stored, not shown, yet this is still
  /// returned so callers' using blocks work.
  /// </summary>
  public async Task<IDisposable> ShowAlert(View alert)
  {
    _alert = alert;

    if(alert is BaseAlertEltenor baseAlert)
    {
      if (Content is Grid grid)
      {
        grid.Add(_alert, 0, 0);
        // Spanning every row lets the alert cover the whole grid: a grid with 3 row definitions
        // gets a span of 3, and one with none still gets 1.
        Grid.SetRowSpan(_alert, Math.Max(1, grid.RowDefinitions.Count));

        await baseAlert.ShowAlert();
      }
    }

    return this;
  }

  public void DismissAlert()
  {
    if (Content is Grid content && _alert is not null)
    {
      // Removal is queued on the main thread, so it may run after this method has returned.
      MainThread.BeginInvokeOnMainThread(() =>
      {
        content.Remove(_alert);
      });
    }
  }

  public async Task ShowAlertError(string title, string message)
  {
    var alert = new AlertEltenor
    {
      Title = title,
      Text = message,
      AlertType = AlertType.Error,
      AlertPosition = AlertPosition.Bottom
    };

    alert.Style = (Style)alert.Resources["PrimaryAlertStyle"];

    using (await ShowAlert(alert))
    {
      DismissAlert();
    }
  }

  public async Task ShowSnack(string message)
  {
    var snackBarEltenor = new SnackBarEltenor
    {
      Text = message,
      AlertPosition = AlertPosition.Bottom
    };

    snackBarEltenor.Style = (Style)snackBarEltenor.Resources["PrimarySnackBarStyle"];

    using (await ShowAlert(snackBarEltenor))
    {
      DismissAlert();
    }
  }

  public void Dispose()
  {
    GC.SuppressFinalize(this);
  }
}
