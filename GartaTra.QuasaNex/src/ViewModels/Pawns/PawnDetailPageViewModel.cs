/*
 * Receives the pawn in OnApplyFirstParameters and immediately raises the load. GetItems then reads
 * that pawn's movements by folio and groups them by month, newest first, as MovementsGroup items
 * for the list. DownloadStatement uses the session's client id with the pawn's folio to fetch the
 * statement PDF and opens it in the Android viewer.
 */
using System.Globalization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.Domain.Interfaces.ViewModels.Pawns;
using GartaTra.Domain.Models.Groups;
using GartaTra.Legacy.Models;
using GartaTra.QuasaNex.Helpers;
using GartaTra.QuasaNex.Platforms.Android.DependencyServices;
using GartaTra.QuasaNex.Resources.Strings;

namespace GartaTra.QuasaNex.ViewModels.Pawns;

/// <summary>
/// Detail of a pawn: its state with the movements grouped by month, and its ticket's information
/// with the download of its account statement.
/// </summary>
public partial class PawnDetailPageViewModel : ListPageViewModel<MovementsGroup>, IPawnDetailPageViewModel
{
    /// <summary>
    /// Group keys use Spanish month names with the four-digit year.
    /// </summary>
    private static readonly CultureInfo Mexico = new("es-MX");

    private readonly IPawnsUseCases _pawnsUseCases;
    private readonly IUserSessionUseCases _userSessionUseCases;

    [ObservableProperty]
    private PartidasModel _pawn;

    [ObservableProperty]
    private int _selectedIndexTabs;

    public override string ScreenName => "DETALLE_BOLETA";

    public PawnDetailPageViewModel(IPawnsUseCases pawnsUseCases,
        IUserSessionUseCases userSessionUseCases,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _pawnsUseCases = pawnsUseCases;
        _userSessionUseCases = userSessionUseCases;
    }

    public override void OnApplyFirstParameters(IParameters parameters)
    {
        base.OnApplyFirstParameters(parameters);

        if (parameters is PawnDetailParameters pawnDetail)
        {
            Pawn = pawnDetail.Pawn;
            Load();
        }
    }

    protected override async Task<(bool Success, IEnumerable<MovementsGroup> Items, string ErrorMessage)> GetItems()
    {
        // Without a pawn, the list is empty and no error is shown.
        if (Pawn is null)
            return (true, [], string.Empty);

        var (success, movements, errorMessage) = await _pawnsUseCases.GetMovementForPawnDetail(Pawn.Folio);
        // Sorting before grouping keeps the months newest first and each month's movements newest
        // first. The key includes the year, so the same month in different years forms separate
        // groups.
        var months = movements
            .OrderByDescending(movement => movement.OperationTimestamp)
            .GroupBy(movement => movement.OperationTimestamp.ToString("MMMM yyyy", Mexico))
            .Select(month => new MovementsGroup(month.Key, month))
            .ToList();
        // The use case's success flag and message are passed on along with the groups.
        return (success, months, errorMessage);
    }

    [RelayCommand]
    private Task DownloadStatement() => ExecuteTaskSafely(async () =>
    {
        // A missing client id or pawn ends the command silently, without an alert.
        var (hasClient, idClient) = await _userSessionUseCases.GetIdClient();
        if (Pawn is null || !hasClient)
            return;

        // A failed download shows the use case's message, or the generic one when that message is
        // empty.
        var (success, pdf, errorMessage) = await _pawnsUseCases.DownloadStatementPdf(Pawn.Folio, idClient);
        if (!success)
        {
            HandleAlertError(string.IsNullOrEmpty(errorMessage) ? AppResources.GenericAlertMessage : errorMessage);
            return;
        }

        // The PDF is named after the pawn's folio.
        await DependencyService.Get<DataViewerAndroid>().ShowPdf($"EstadoDeCuenta_{Pawn.Folio}", pdf);
    });
}
