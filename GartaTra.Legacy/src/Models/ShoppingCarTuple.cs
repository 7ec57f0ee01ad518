/*
 * Immutable pair of a partida and an operation, read back as Item1 and Item2.
 */
using System;
namespace GartaTra.Legacy.Models
{
   
    public class ShoppingCarTuple : Tuple<PartidasModel, Operation>
    {
        public ShoppingCarTuple(PartidasModel pawn, Operation operation) : base(pawn, operation)
        {
        }
    }
}
