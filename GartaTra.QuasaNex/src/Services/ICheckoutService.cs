/*
 * Declares a checkout service that keeps a decimal Total computed from PartidasModel items and
 * raises TotalUpdated with a decimal value.
 */
using CommunityToolkit.Maui.Core.Platform;
using CommunityToolkit.Maui.Extensions;
using GartaTra.Domain.Enums.Pawns;
using GartaTra.Legacy.Models;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Intrinsics.X86;
using System.Threading.Tasks;
using SQLite;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using GartaTra.Legacy.Services;

namespace GartaTra.QuasaNex.Services;


public interface ICheckoutService
{
    decimal Total { get; set; }

    event EventHandler<decimal> TotalUpdated;

    /// <summary>
    /// The total is recomputed from the whole collection that is passed in.
    /// </summary>
    void UpdateTotal(ObservableCollection<PartidasModel> accountItems);

    Task AddToCashAsync(TypeFilters type);
    void UpdateCheckout(PartidasModel pawn);
    void CleanCheckout();
}
