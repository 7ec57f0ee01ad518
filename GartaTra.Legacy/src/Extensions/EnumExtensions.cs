/*
 * Provides a generic ChangeType conversion that returns the type's default instead of throwing,
 * and a set of pawn helpers over PartidasModel. GetAmount chooses an amount by the pawn's balance
 * type, and for some types it calls GetToExpireOrActiveAmount to find an operation whose Type
 * equals a PaymentTransaction description. The other helpers report whether the pawns' available
 * operations are loaded, and copy the Desempeño operation's amount into each operation's
 * MaxAmount.
 */
using GartaTra.Legacy.Enums;
using GartaTra.Legacy.Models;
using GartaTra.Validation.Extensions;
using System.ComponentModel;

namespace GartaTra.Legacy.Extensions
{
    using Domain = GartaTra.Domain.Enums;

    ///<summary>
    ///EnumerationExtension class.
    ///</summary>
    public static partial class EnumExtensions
    {
        /// <summary>
        /// Tries a direct type match first, then a TypeDescriptor converter for Nullable targets,
        /// then Convert.ChangeType; for example, "42" to int gives 42, while "abc" to int gives 0.
        /// </summary>
        public static T ChangeType<T>(this object value)
        {
            try
            {
                if (value is T tVal)
                    return tVal;

                // Convert.ChangeType cannot target Nullable<T>, so nullable targets go through the
                // type converter instead.
                if (Nullable.GetUnderlyingType(typeof(T)) != null)
                    return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFrom(value);
                return (T)Convert.ChangeType(value, typeof(T));
            }
            catch (Exception)
            {
                // A failed conversion returns 0, false or null, so callers cannot tell a failure
                // from a real default value.
                return default(T);
            }
        }
    }

    public static class PawnExtention
    {
        /// <summary>
        /// ToExpire and ExtemporaneousEndorsement match Discharge's description and Promotion
        /// matches EndorsmentExtemporaneous's, each falling back to the first positive amount;
        /// Merchant uses PawnAmount, Excess uses the excess amount or zero when Excess is null, and
        /// any other type gives zero.
        /// </summary>
        public static decimal GetAmount(this PartidasModel pawn) =>
            pawn.Type switch
            {
                Domain.Pawns.BalanceType.ToExpire or Domain.Pawns.BalanceType.ExtemporaneousEndorsement
                        => GetToExpireOrActiveAmount(pawn.AvailableOperations, PaymentTransaction.Discharge.GetDescription()),
                Domain.Pawns.BalanceType.Merchant => (decimal)pawn.PawnAmount,
                Domain.Pawns.BalanceType.Excess => pawn.Excess?.ExcessAmount ?? decimal.Zero,
                Domain.Pawns.BalanceType.Promotion
                        => GetToExpireOrActiveAmount(pawn.AvailableOperations, PaymentTransaction.EndorsmentExtemporaneous.GetDescription()),
                _ => decimal.Zero
            };

        /// <summary>
        /// True when the list is null or any pawn has an operation whose IsLoaded is false; an
        /// empty list gives false.
        /// </summary>
        public static bool OperationsNotLoaded(this List<PartidasModel> pawns)
        {
            if (pawns != null)
                return pawns.Count(x => x.AvailableOperations.Count(y => !y.IsLoaded) > 0) > 0;
            return true;
        }

        /// <summary>
        /// Same rule as the List overload, applied to the observable collection.
        /// </summary>
        public static bool OperationsNotLoaded(this ObservableCollectionExt<PartidasModel> pawns)
        {
            if (pawns != null)
                return pawns.Count(x => x.AvailableOperations.Count(y => !y.IsLoaded) > 0) > 0;
            return true;
        }
        /// <summary>
        /// A null pawn or one with no operations counts as loaded, which differs from the list
        /// overloads, where a null list counts as not loaded.
        /// </summary>
        public static bool IsPawnLoadedOperations(this PartidasModel pawn)
        {
            if (pawn == null)
                return true;

            if (pawn.AvailableOperations.Count == 0)
                return true;

            if (pawn.AvailableOperations.Count(x => !x.IsLoaded) > 0)
                return false;

            return true;
        }

        /// <summary>
        /// Matches on Name, not Type as GetAmount does; for example, a Desempeño amount of 500 sets
        /// every MaxAmount to 500, and if no operation has that name every MaxAmount becomes zero.
        /// </summary>
        public static void CalculateMaxAmount(this PartidasModel pawn)
        {
            var importeDesempenio = pawn.AvailableOperations.FirstOrDefault(x => x.Name == "Desempeño")?.Amount ?? decimal.Zero;
            foreach (var operation in pawn.AvailableOperations)
                operation.MaxAmount = importeDesempenio;
        }

        /// <summary>
        /// Uses the amount of the operation matching operationType; if that is zero or missing, falls
        /// back to the first positive amount, e.g. types [A:0, B:120] asking for A gives 120.
        /// </summary>
        private static decimal GetToExpireOrActiveAmount(List<Operation> operations, string operationType)
        {
            decimal amount = default;

            if (operations.Any())
            {
                var operation = operations.FirstOrDefault(item => item.Type == operationType);

                if (operation != null)
                    amount = operation.Amount;
            }

            if (amount == decimal.Zero && operations.Any(item => item.Amount > decimal.Zero))
                return operations.First(item => item.Amount > decimal.Zero).Amount;
            // This line is reached when the matched amount is non-zero, in which case a negative
            // amount is returned as it is, or when no operation has a positive amount.
            return amount;
        }
    }
}
