/*
 * Declares one asynchronous entry point for each remote operation the app uses: balances, payment
 * transactions and receipts, payment references, simulator catalogs, appraisals, branches,
 * journeys, and account recovery. Each method returns a tuple that pairs a result object with an
 * error object, and callers receive both members together. Several methods take plain values where
 * the Refit contracts in this namespace take request objects or dictionaries. Any implementation
 * built on those contracts therefore has to build the bodies and headers itself.
 */
using GartaTra.Domain.Models.Simulator.Contracts;
using GartaTra.Legacy.Models;
using GartaTra.Legacy.Models.Notifications;
using GartaTra.Legacy.Models.Oxxo;
using GartaTra.Legacy.Services.Models;
using GartaTra.Legacy.Services.Models.ConsultaStatusPago;
using GartaTra.Legacy.Services.Models.Originacion;

namespace GartaTra.Legacy.Services.Contracts
{
    /// <summary>
    /// Error types differ by area: the two payment-reference methods use ErrorResponseOxxo, the
    /// payment status lookup uses ConsultaPagoError, and all the others use GenericErrorResponse.
    /// </summary>
    public interface IApiManager
    {
        /// <summary>
        /// Client, criteria and paging values arrive as separate arguments, while the HTTP contract
        /// posts a BoletasRequest plus a header collection, so these values have to be packed into
        /// that body and those headers.
        /// </summary>
        Task<(PartidaResponse Partida, GenericErrorResponse Error)> GetBalance(int clientId, int criteria, string guid, int pageSize, int paginationKey);
        Task<(CertificadoExhibicionResponse Certificado, GenericErrorResponse Error)> GenerarCertificadoNoExhibicion(SolicitudCertificado request);
        Task<(ReferenciaOxxoResponse Referencia, ErrorResponseOxxo Error)> GenerarReferenciaOxxo(ReferenciaOxxoRequest request);
        Task<(PdfOxxoResponse Pdf, ErrorResponseOxxo Error)> GenerarPdfReferenciaOxxo(PdfOxxoRequest request);
        /// <summary>
        /// Execute, finalize and receipt share request and response types with the HTTP methods of
        /// the same names; over HTTP, execute and finalize send idDestino 100 where the receipt
        /// call keeps 14.
        /// </summary>
        Task<(ExecutePaymentTransactionResponse paymentTransactionResponse, GenericErrorResponse error)> ExecutePaymentTransactionAsync(ExecutePaymentTransactionRequest paymentTransactionRequest);
        Task<(FinalizePaymentTransactionResponse finalizePaymentTransactionResponse, GenericErrorResponse error)> FinalizePaymentTransactionAsync(FinalizePaymentTransactionRequest finalizePaymentTransaction);
        Task<(GetTransactionReceiptResponse receipt, GenericErrorResponse error)> GetTransactionReceiptAsync(GetTransactionReceiptRequest transactionReceiptRequest);
        /// <summary>
        /// Takes only the operation number, while the HTTP lookup in IMsConsultaPagos also has a
        /// provider path segment that falls back to its declared default when not passed.
        /// </summary>
        Task<(ConsultaPagoResponse balance, ConsultaPagoError error)> ConsultaStatusPago(string NoOperacion);


        /// <summary>
        /// Both watch brand lookups take one brand string and return WatchBrand; over HTTP the
        /// first sends it as the valor query parameter and the second as marca.
        /// </summary>
        Task<(Domain.Models.Simulator.WatchBrand catalogModel, GenericErrorResponse errorMessage)> GetCatalogRelojMarca(string marca);
        Task<(Domain.Models.Simulator.WatchBrand catalogModel, GenericErrorResponse errorMessage)> GetCatalogoRelojModelo(string marca);
        /// <summary>
        /// The HTTP contract names the second value ModeloLinea and sends it as the modeloLinea
        /// query parameter.
        /// </summary>
        Task<(Domain.Models.Simulator.Watch catalogModel, GenericErrorResponse errorMessage)> GetCatalogReloj(string Marca, string Modelo);
        /// <summary>
        /// Takes a plain string array while the HTTP contract posts a dictionary body, so the array
        /// has to be placed under a key in that dictionary.
        /// </summary>
        Task<(Domain.Models.Simulator.WatchPhoto catalogModel, GenericErrorResponse errorMessage)> GetCatalogRelojFotografia(string[] fotografias);
        /// <summary>
        /// Takes no arguments here, but the HTTP contract requires a GenericCatalogRequest, so the
        /// request values come from the implementation.
        /// </summary>
        Task<(Domain.Models.Simulator.BaseCatalogModel catalogModel, GenericErrorResponse errorMessage)> GetCatalogKilates();
        /// <summary>
        /// Coin ranges and coin types share the CoinCatalogRange result type although they call
        /// different catalog paths.
        /// </summary>
        Task<(Domain.Models.Simulator.CoinCatalogRange catalogModel, GenericErrorResponse errorMessage)> GetCatalogMonedasRangos();
        Task<(Domain.Models.Simulator.CoinCatalogRange catalogModel, GenericErrorResponse errorMessage)> GetCatalogMonedasTipos();
        /// <summary>
        /// Over HTTP the integer id travels inside a KilatajeRequest posted to the hechura_tipos
        /// catalog.
        /// </summary>
        Task<(Domain.Models.Simulator.BaseCatalogModel catalogModel, GenericErrorResponse errorMessage)> GetCatalogHechura(int CaratageId);
        /// <summary>
        /// Car catalogs form a chain: the HTTP routes declare auto_marca as parent of
        /// auto_submarca, auto_submarca of auto_modelo, and auto_modelo of auto_version, so each
        /// parentId should be an id taken from the previous level's result.
        /// </summary>
        Task<(Domain.Models.Simulator.CarModel catalogModel, GenericErrorResponse errorMessage)> GetAutoMarca();
        Task<(Domain.Models.Simulator.CarModel catalogModel, GenericErrorResponse errorMessage)> GetAutoSubMarca(string parentId);
        Task<(Domain.Models.Simulator.CarModel catalogModel, GenericErrorResponse errorMessage)> GetAutoModelo(string parentId);
        Task<(Domain.Models.Simulator.CarVersionModel catalogModel, GenericErrorResponse errorMessage)> GetAutoVersion(string parentId);


        /// <summary>
        /// clase and modelo travel together in a KilometrajeRequest posted to auto_kilometraje;
        /// modelo is an int here, not a string like the other car values.
        /// </summary>
        Task<(Domain.Models.Simulator.CarMileageModel catalogModel, GenericErrorResponse errorMessage)> GetAutoKilometraje(string clase, int modelo);

        /// <summary>
        /// Appraisals and offers accept the same AvaluoRequest and return AppraisalResponse, but
        /// the HTTP contract posts them to separate appraisal and offer-recommendation routes.
        /// </summary>
        Task<(AppraisalResponse appraisalResponse, GenericErrorResponse errorMessage)> GetAvaluos(AvaluoRequest request);
        Task<(AppraisalResponse appraisalResponse, GenericErrorResponse errorMessage)> GetOfertas(AvaluoRequest request);

        /// <summary>
        /// In each electronics group (screens, phones, games, laptops, tablets) the brand call
        /// takes only a catalog name, and the calls after it also take a catalogParent string.
        /// </summary>
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetPantallaMarca(string catalog);
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetPantallaModelo(string catalog, string catalogParent);
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetPantallaTamano(string catalog, string catalogParent);
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetPantallaCaracteristica(string catalog, string catalogParent);

        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetPhoneMarca(string catalog);
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetPhoneModelo(string catalog, string catalogParent);
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetPhoneCapacidad(string catalog, string catalogParent);

        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetGameMarca(string catalog);
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetGameModelo(string catalog, string catalogParent);
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetGameVersion(string catalog, string catalogParent);

        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetLaptopMarca(string catalog);
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetLaptopModelo(string catalog, string catalogParent);
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetLaptopProc(string catalog, string catalogParent);
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetLaptopMemory(string catalog, string catalogParent);
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetLaptopRam(string catalog, string catalogParent);

        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetTabletMarca(string catalog);
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetTabletModelo(string catalog, string catalogParent);
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetTabletTamano(string catalog, string catalogParent);
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetTabletMemoria(string catalog, string catalogParent);

        /// <summary>
        /// Returns the branches directly as a List&lt;Sucursal&gt; instead of a wrapper response
        /// object.
        /// </summary>
        Task<(List<Sucursal> listSucursales, GenericErrorResponse error)> GetSucursalUsingCP(PostalCodeRequest request);
        Task<(ElectronicsEmailResponse result, GenericErrorResponse Error)> SendEmail(ElectronicsSimulatorEmail simulatorEmail);

        /// <summary>
        /// Shares the electronics result type and, like the brand calls, takes only a catalog name.
        /// </summary>
        Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetSubRamos(string catalog);
        /// <summary>
        /// All three journey methods return JornadaResponse; CreateJourney and CreateNextJourney
        /// match IJourneyApi calls that post to the same next route with different body types, and
        /// CreateJumpJourney matches the jump route.
        /// </summary>
        Task<(JornadaResponse journeyResponse, GenericErrorResponse fault)> CreateJourney(CreateJourney request);
        Task<(JornadaResponse journeyResponse, GenericErrorResponse error)> CreateNextJourney(NextRequest request);
        Task<(JornadaResponse journeyResponse, GenericErrorResponse error)> CreateJumpJourney(CreateJumpJourneyRequest request);

        Task<(ClienteResponse userResponse, GenericErrorResponse error)> GetUserData(string userEmail);
        /// <summary>
        /// All four arguments are strings passed by position, so swapping the client id and the
        /// token values still compiles.
        /// </summary>
        Task<(TokenRegistryResponse tokenRegistryResponse, GenericErrorResponse error)> TokenRegistration(string clientid, string tokentFirebase, string tokentAzure, string gartaTra);
        /// <summary>
        /// Step1 takes only the email; Step2 then takes the email, the new password and a token.
        /// Over HTTP, Step1 is a POST to solicitarReinicioContrasena and Step2 a PUT to
        /// registrarContrasena.
        /// </summary>
        Task<(SolicitudReinicioResponse Result, GenericErrorResponse error)> PasswordRecoveryStep1(string email);
        Task<(ValidarDatosResponse Result, GenericErrorResponse error)> PasswordRecoveryStep2(string email, string newPassword, string token);
        Task<(ValidateTokenResponse result, GenericErrorResponse error)> ValidateTokenAsync(string token);
        /// <summary>
        /// GenerateCode and SendSMS both return CodeSmsResponse; SendSMS receives the code as an
        /// argument, and isRecoverPassword is false when omitted.
        /// </summary>
        Task<(CodeSmsResponse Result, GenericErrorResponse error)> GenerateCode(string credential, string phoneNumber);
        Task<(CodeSmsResponse Result, GenericErrorResponse error)> SendSMS(string numeroTelefono, string codigo, bool isRecoverPassword = false);
    }
}
