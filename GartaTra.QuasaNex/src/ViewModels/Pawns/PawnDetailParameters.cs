using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.Legacy.Models;

namespace GartaTra.QuasaNex.ViewModels.Pawns;

/// <summary>
/// The pawn whose detail is opened.
/// </summary>
public class PawnDetailParameters : IParameters
{
    public required PartidasModel Pawn { get; set; }
}
