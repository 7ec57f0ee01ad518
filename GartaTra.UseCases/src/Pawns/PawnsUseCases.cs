using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using GartaTra.Domain.Enums.Pawns;
using GartaTra.Domain.Extensions;
using GartaTra.Domain.Interfaces.Sources;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Models.Network.Response;
using Microsoft.Maui;
using GartaTra.Domain.Models.Pawns;

namespace GartaTra.UseCases.Pawns;

/// <summary>
/// Turns raw pawn-movement API data into screen-ready receipts. Every public method returns a tuple
/// of (success, payload, error message), and the payload is never null.
/// </summary>
public class PawnsUseCases : IPawnsUseCases
{
    private readonly IPawnTransactionsSource _pawnTransactionsSource;

    public PawnsUseCases(IPawnTransactionsSource pawnTransactionsSource)
    {
        _pawnTransactionsSource = pawnTransactionsSource;
    }

    /// <summary>
    /// Obtiene la información incial de los movimientos  
    /// </summary>
    /// <param name="idClient">Contiene el id del cliente del codigo de barras</param>
    /// <param name="operations">Contiene los filtros de las operaciones a consultar</param>
    /// <returns>Contiene un booleano de exito/error, su respectiva lista y su mensaje de error</returns>
    public async Task<(bool, List<Receipt>, string)> GetReceipts(string idClient, int[] operations)
    {
        // Order matters: movements are fetched first, then flattened to receipts, then the item
        // details are requested only for the folios those receipts contain.
        var (succesGetMovements, movements, errorMessageGetMovements) = await GetMovements(
            idClient,
            operations);

        // A non-empty error message counts as failure even before the success flag is checked.
        if (!string.IsNullOrEmpty(errorMessageGetMovements))
        {
            return (false, new List<Receipt>(), errorMessageGetMovements);
        }

        if (succesGetMovements)
        {
            // With zero movements it returns success right away, so no item-detail request is sent
            // with an empty folio list.
            if (movements.Count is 0)
            {
                return (true, new List<Receipt>(), string.Empty);
            }

            var receipts = await FormatMovement(movements);
            var folios = new List<string>();
            // Receipts without a folio are left out of the detail request, so they keep a null
            // ProductName. A folio shared by several receipts is sent once per receipt.
            folios.AddRange(receipts.Where(pawn => pawn.GarmentId is not null).Select(pawn => pawn.GarmentId));
            var (succesGetPawns, pawns, errorMessageGetPawns) = await GetPawns(folios);

            if (!string.IsNullOrEmpty(errorMessageGetPawns))
            {
                return (false, new List<Receipt>(), errorMessageGetPawns);
            }

            if (succesGetPawns)
            {
                // Reached only when the detail call returned an item list. If that list is
                // missing, GetPawns reports failure, and the whole call falls through to the
                // generic failure with an empty message.
                receipts = FormatTransaction(receipts, pawns);
                return (true, receipts, string.Empty);
            }
        }

        // Both a failed movement call with no message and a missing item list end here.
        return (false, new List<Receipt>(), string.Empty);
    }

    /// <summary>
    /// Descarga el comprobante de la transaccion en pdf 
    /// </summary>
    /// <param name="idPawn">Id o folio de la prenda</param>
    /// <param name="idTransaction">Id de la transacción </param>
    /// <returns>Bool con el estado de la operación y el arreglo de byte del pdf</returns>
    public async Task<(bool, byte[], string)> DownloadPdfVoucher(string idPawn,
        string idTransaction)
    {
        var (voucherData, voucherError) = await _pawnTransactionsSource.PawnTransactionsApi.GetPdfVoucher(
            idPawn,
            idTransaction);

        if (voucherError is not null)
        {
            return (false, Array.Empty<byte>(), voucherError.ErrorDescription ?? string.Empty);
        }

        // Only the first receipt in the response is used. The chain is null-safe throughout, but
        // indexing an empty array would still throw.
        var base64PdfString = voucherData?.Vouchers?.Receipt?[0]?.ReceiptReceipt;

        if (base64PdfString is not null)
        {
            // Throws FormatException if the server sends invalid Base64, and this method does not
            // catch it.
            var pdfBytes = Convert.FromBase64String(base64PdfString);
            return (true, pdfBytes, string.Empty);
        }

        // The payload is missing but no error was reported, so this is a failure with an empty
        // message.
        return (false, Array.Empty<byte>(), "");
    }

    /// <summary>
    /// Obtiene la lista de movimientos para consultar detalle de prenda
    /// </summary>
    /// <param name="idPawn">Id o folio de la prenda</param>
    /// <returns>Bool con el estado de la operación y la lista de MovementPawnDetailResponse</returns>
    public async Task<(bool, List<MovementPawnDetailResponse>, string)> GetMovementForPawnDetail(string idPawn)
    {
        var folios = new[]
        {
            idPawn
        };

        var (responsePawn, error) = await _pawnTransactionsSource.PawnTransactionsApi.GetPawnsDetail(folios);

        if (error is not null)
        {
            return (false, new List<MovementPawnDetailResponse>(), error.ErrorDescription ?? string.Empty);
        }

        // The request holds a single folio, so only the first returned item matters. A missing
        // item counts as success with no movements, not as an error.
        if (responsePawn?.Items?.Item?[0] is not null )
        {
            var movements = responsePawn.Items.Item[0].Movements?.Movement?.ToList() ?? [];
            return (true, movements, string.Empty);
        }

        return (true, new List<MovementPawnDetailResponse>(), string.Empty);
    }
    
    /// <summary>
    /// Downloads the account statement PDF for the item. It returns the same success, bytes and
    /// message shape as the voucher download.
    /// </summary>
    public async Task<(bool, byte[], string)> DownloadStatementPdf(string idPawn,
        string idClient)
    {
        var (statementResponse, statementError) = await _pawnTransactionsSource.PawnTransactionsApi.GetPdfStatement(
            idPawn,
            idClient);

        if (statementError is not null)
        {
            return (false, Array.Empty<byte>(), statementError.ErrorDescription ?? string.Empty);
        }

        var base64PdfString = statementResponse?.Data;

        if (base64PdfString is not null)
        {
            // Invalid Base64 throws FormatException here as well.
            var pdfBytes = Convert.FromBase64String(base64PdfString);
            return (true, pdfBytes, string.Empty);
        }

        return (false, Array.Empty<byte>(), "");
    }

    /// <summary>
    /// Formatea una lista de movimientos para que incluya el producto de acuerdo a un conjunto de prendas
    /// </summary>
    /// <param name="receipts">Recibe la lista de retiros de dinero</param>
    /// <param name="pawns">Recibe la lista de prendas</param>
    /// <returns>Retorna la lista de retiros de dinero con el nombre del producto</returns>
    private static List<Receipt> FormatTransaction(List<Receipt> receipts, List<ItemPawnDetailResponse> pawns)
    {
        foreach (var receipt in receipts)
        {
            foreach (var pawn in pawns)
            {
                // The first item whose folio matches wins. Receipts with no match keep their
                // existing ProductName.
                if (receipt.GarmentId == pawn?.Pledge?.Folio)
                {
                    receipt.ProductName = pawn?.Pledge?.Description;
                    break;
                }
            }
        }

        // The list is assumed to arrive sorted by date. The last entry of each month loses its
        // separator, so every month group ends without a line. Example: if the dates run Jan, Jan,
        // Feb, only the second entry (index 1) changes.
        for (var i = 1; i < receipts.Count; i++)
        {
            if (receipts[i].TransactionDate?.Month != receipts[i - 1].TransactionDate?.Month)
            {
                receipts[i - 1].ShowSeparationLine = false;
            }
        }

        // Establecemos la propiedad ShowSeparationLine en false para el ultimo elemento
        if (receipts.Count > 0)
        {
            // The final entry has no following month to compare against, so it is cleared here.
            receipts[receipts.Count - 1].ShowSeparationLine = false;
        }

        return receipts;
    }

    /// <summary>
    /// Formatea una lista de transacciones a una lista de movimientos 
    /// </summary>
    /// <param name="transactions">Recibe una lista de transacciones</param>
    /// <returns>Retora una lista de movimientos aplanada</returns>
    private static Task<List<Receipt>> FormatMovement(List<TransactionPawnMovementsResponse> transactions)
    {
        if (transactions is null)
        {
            return Task.FromResult(new List<Receipt>());
        }

        var receiptsList = new List<Receipt>();

        foreach (var transaction in transactions)
        {
            // Accede al arreglo de Items en cada transacción
            var itemsArray = transaction?.Items?.Item;

            // Asegurémonos de que el arreglo no sea nulo y tenga elementos
            if (itemsArray is null || itemsArray.Length is 0)
            {
                continue;
            }

            // Itera a través de cada elemento del arreglo de Items
            foreach (var item in itemsArray)
            {
                // Accede a las propiedades del objeto Pledge en cada Item
                var pledge = item.Pledge;

                // Accede a las propiedades del objeto Operation en cada Item
                var operation = item.Operation;

                // Each item inside a transaction becomes its own receipt and copies that
                // transaction's shared fields.
                var receipt = new Receipt()
                {
                    GarmentOperationType = OperationType.Withdrawal,
                    GarmentId = pledge?.Folio,
                    GarmentOperationId = operation?.OperationId is null
                        ? null
                        : operation.OperationId,
                    GarmentOperation = operation?.OperationName,
                    GarmentAmount = operation?.Amount,
                    PrintAvailable = transaction!.AppliesPrinting,
                    TransactionAuthorizationId = transaction.AuthorizationNumber,
                    TransactionId = transaction.TransactionId,
                    TransactionStatus = transaction.Status,
                    TransactionDate = transaction.TransactionDate,
                    ShowSeparationLine = true
                };

                // A null operation id turns into an empty string, which fails to parse, so that
                // item is dropped. Numeric strings parse even when they match no defined member,
                // so unknown ids are kept as raw enum values.
                var isParse = Enum.TryParse(receipt.GarmentOperationId.ToString(),
                    out OperationType garmentOperationType);

                if (!isParse)
                {
                    continue;
                }

                receipt.GarmentOperationType = garmentOperationType;
                // Forces es-ES short dates (dd/MM/yyyy) whatever the device culture is. Example: 5
                // March 2024 becomes "05/03/2024".
                receipt.TransactionDateString =
                    $"{receipt.GarmentOperationType.GetDescription()} {receipt.TransactionDate?.ToString("d", CultureInfo.CreateSpecificCulture("es-ES"))}";
                receiptsList.Add(receipt);
            }
        }

        return Task.FromResult(receiptsList);
    }

    /// <summary>
    /// Obtiene las transacciones de la api
    /// </summary>
    /// <param name="idClient">Recibe el numero de socio</param>
    /// <param name="operations">Recibe el arreglo de operaciones/movimientos</param>
    /// <returns>Retorna la lista de transacciones de la prenda, un booleano para conocer el estado de la respuesta, y un string con el mensaje de error</returns>
    private async Task<(bool, List<TransactionPawnMovementsResponse>, string)> GetMovements(string idClient,
        int[] operations)
    {
        var (movementsResponse, error) =
            await _pawnTransactionsSource.PawnTransactionsApi.GetPawnMovements(idClient, operations);

        if (error is not null)
        {
            return (false, new List<TransactionPawnMovementsResponse>(), error.ErrorDescription ?? string.Empty);
        }

        // A missing transaction list is treated as success with zero movements, not as an error.
        if (movementsResponse?.Transactions?.Transaction is not null)
        {
            return (true, movementsResponse.Transactions.Transaction.ToList(), string.Empty);
        }

        return (true, new List<TransactionPawnMovementsResponse>(), string.Empty);
    }

    /// <summary>
    /// Obtiene la lista con los detalles de las prendas
    /// </summary>
    /// <param name="folios">Recibe un arreglo de folios/id</param>
    /// <returns>Retorna la lista con los detalles de las prendas</returns>
    private async Task<(bool, List<ItemPawnDetailResponse>, string)> GetPawns(List<string> folios)
    {
        var (pawnsData, error) = await _pawnTransactionsSource.PawnTransactionsApi.GetPawnsDetail(folios.ToArray());

        if (error is not null)
        {
            return (false, new List<ItemPawnDetailResponse>(), error.ErrorDescription ?? string.Empty);
        }

        if (pawnsData?.Items?.Item is not null)
        {
            return (true, pawnsData.Items.Item.ToList(), string.Empty);
        }

        // Unlike the movements fetch, a missing item list is reported as failure.
        return (false, new List<ItemPawnDetailResponse>(), string.Empty);
    }
}
