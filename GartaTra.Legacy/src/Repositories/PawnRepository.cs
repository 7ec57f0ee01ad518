using System.Collections.Concurrent;
using GartaTra.Domain.Enums.Pawns;
using GartaTra.Domain.Enums.Storage;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Legacy.Extensions;
using GartaTra.Legacy.Models;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Legacy.Services.Models;
using Microsoft.Extensions.DependencyInjection;

namespace GartaTra.Legacy.Repositories;

/// <summary>
/// Reads the signed-in client's pawns one page at a time from the balance service
/// (IApiManager.GetBalance) and turns each page into the PartidasModel list the dashboard
/// counters and the pawn pages show.
/// </summary>
public class PawnRepository
{
    private static readonly ConcurrentDictionary<TypeLoadPawns, int> Loading = new();

    /// <summary>
    /// True while a page of the balance type named like this TypeLoadPawns is being read.
    /// </summary>
    public static bool IsExecuteTypeLoadPawns(TypeLoadPawns type) => Loading.TryGetValue(type, out var count) && count > 0;

    /// <summary>
    /// One page of the client's pawns of this balance type, with the service's pagination, or an
    /// empty list and the error text. Each pawn gets the balance type and the request's GUID, and
    /// each of its operations the amount the reply lists under its name (an amount payment has
    /// none: the client types it, capped by the redemption amount, CalculateMaxAmount); the
    /// operations are then loaded.
    /// </summary>
    public async Task<(List<PartidasModel> Pawns, string Error, Pagination Pagination)> GetListPawns(BalanceType balanceType, int numberRecords, int page)
    {
        var loading = Enum.TryParse<TypeLoadPawns>(balanceType.ToString(), out var type);
        if (loading)
            Loading.AddOrUpdate(type, 1, (_, count) => count + 1);

        try
        {
            var userSession = Application.Current?.Handler?.MauiContext?.Services.GetService<IUserSessionUseCases>();
            var (hasClient, idClient) = userSession is null ? (false, null) : await userSession.GetIdClient();
            if (!hasClient || !int.TryParse(idClient, out var clientId))
                return (new List<PartidasModel>(), null, null);

            var guid = Guid.NewGuid().ToString();
            var (response, error) = await DependencyService.Get<IApiManager>().GetBalance(clientId, (int)balanceType, guid, numberRecords, page);
            if (response is null)
                return (new List<PartidasModel>(), error?.Description, null);

            var pawns = PartidasModelAdapter.GetItems(response) ?? new List<PartidasModel>();
            foreach (var pawn in pawns)
            {
                pawn.Type = balanceType;
                pawn.Guid = guid;

                var amounts = response.Partidas.Partida.First(partida => partida?.Prenda?.Folio == pawn.Folio).Operaciones?.Operacion;
                foreach (var operation in pawn.AvailableOperations.Concat(pawn.Operations).Where(operation => !operation.IsLoaded))
                {
                    if (amounts?.FirstOrDefault(amount => amount.TipoOperacion == operation.Type) is { } amount)
                        operation.Amount = amount.Monto;
                    operation.IsLoaded = true;
                }

                pawn.CalculateMaxAmount();
            }

            return (pawns, null, response.Pagination);
        }
        finally
        {
            if (loading)
                Loading.AddOrUpdate(type, 0, (_, count) => count - 1);
        }
    }
}
