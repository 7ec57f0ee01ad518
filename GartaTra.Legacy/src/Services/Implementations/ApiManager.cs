/*
 * Builds one typed Refit client per service and exposes each remote call as a method that returns
 * the parsed reply paired with an error model, through the base class's ExecuteRequest. The
 * constructor points the token client and Definitions at the gateway address and every other
 * client at the services address. Both addresses pass through ServerUrl.Of, so one environment
 * override moves them together. Token state (_token, _tokenExpiry) is shared by every call and
 * guarded by _tokenLock, so concurrent requests wait for a single fetch instead of each starting
 * their own. Methods that pass a header collection await the token before the Refit call is
 * created; the others rely on the handler built into each client.
 */
using System.Text;
using GartaTra.Domain;
using GartaTra.Domain.Models.Simulator;
using GartaTra.Domain.Models.Simulator.Contracts;
using GartaTra.Legacy.Models;
using GartaTra.Legacy.Models.Notifications;
using GartaTra.Legacy.Models.Oxxo;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Legacy.Services.Models;
using GartaTra.Legacy.Services.Models.ConsultaStatusPago;
using GartaTra.Legacy.Services.Models.Originacion;
using GartaTra.Legacy.Services.Utils;
using Refit;

namespace GartaTra.Legacy.Services.Implementations;

/// <summary>
/// Calls the Refit contracts behind IApiManager: the ELTENOR gateway (IEltenorApi, IOauthV2) and
/// the catalog, communication, journey, payment and product services. Every request carries the
/// app's OAuth token, fetched with IOauthV2.GetAppTokenV1 and kept until it expires: calls with a
/// header collection send it there, the rest get it from HttpLoggingHandler, which fills the
/// interface's bare "Authorization: Bearer". Bodies go out and come back through Newtonsoft, so
/// the models' JsonProperty names are the wire names.
/// </summary>
public class ApiManager : BaseApi<IEltenorApi>, IApiManager
{
    /// <summary>
    /// Default gateway address; ServerUrl.Of swaps its scheme, host and port when GARTATRA_SERVER
    /// is set, and keeps any path after the host.
    /// </summary>
    private const string GatewayUrl = "https://api-gateway.example";
    /// <summary>
    /// Default services address for the catalog, communication, V2, journey, payment query and
    /// offers clients. This URL has no path, so with GARTATRA_SERVER set, ServerUrl.Of returns the
    /// server value alone, minus any trailing slash.
    /// </summary>
    private const string ServicesUrl = "https://api-services.example";

    /// <summary>
    /// Token client; in this class only GetAppToken calls it.
    /// </summary>
    private readonly IOauthV2 _oauth;
    private readonly IEltenorApiCatalogos _catalogos;
    private readonly IEltenorApiComunicacion _comunicacion;
    private readonly IEltenorApiV2 _eltenorV2;
    private readonly IJourneyApi _journey;
    private readonly IMsConsultaPagos _consultaPagos;
    private readonly IMsOfertas _ofertas;

    /// <summary>
    /// A gate of one slot that is not reentrant. Whoever holds it either reuses the cached token or
    /// fetches a new one, so simultaneous callers start at most one fetch at a time.
    /// </summary>
    private readonly SemaphoreSlim _tokenLock = new(1, 1);
    private string _token;
    /// <summary>
    /// UTC instant after which the cached token counts as stale. It is set 30 seconds before the
    /// lifetime the server reports.
    /// </summary>
    private DateTime _tokenExpiry;

    public ApiManager()
    {
        // One settings instance is shared by all clients, so every contract serializes bodies the
        // same way.
        var settings = new RefitSettings(new NewtonsoftJsonContentSerializer());
        var gateway = new Uri(UrlBase());
        var services = new Uri(ServerUrl.Of(ServicesUrl));

        // The token client's handler gets no GetAppToken callback. GetAppToken calls through this
        // client while holding _tokenLock, so a handler that asked GetAppToken for the token would
        // wait on that same semaphore and never be granted it.
        _oauth = Retried(RestService.For<IOauthV2>(new HttpClient(new HttpLoggingHandler()) { BaseAddress = gateway }, settings));
        // Definitions, the base class's IEltenorApi client, is built on the gateway address like
        // the token client.
        Definitions = RestService.For<IEltenorApi>(Client(gateway), settings);
        // The remaining clients share the services address, but each gets its own HttpClient and
        // handler from Client.
        _catalogos = Retried(RestService.For<IEltenorApiCatalogos>(Client(services), settings));
        _comunicacion = Retried(RestService.For<IEltenorApiComunicacion>(Client(services), settings));
        _eltenorV2 = Retried(RestService.For<IEltenorApiV2>(Client(services), settings));
        _journey = Retried(RestService.For<IJourneyApi>(Client(services), settings));
        _consultaPagos = Retried(RestService.For<IMsConsultaPagos>(Client(services), settings));
        _ofertas = Retried(RestService.For<IMsOfertas>(Client(services), settings));
    }

    /// <summary>
    /// The constructor also reads this for the gateway address, so the ServerUrl override applies
    /// to the base class and the constructor alike.
    /// </summary>
    protected override string UrlBase() => ServerUrl.Of(GatewayUrl);

    protected override int ValueRetryCount() => 2;

    protected override int ValueTimeOut() => 60;

    /// <summary>
    /// Each client built here gets a new handler holding GetAppToken, the source of the token for
    /// calls that pass no header collection.
    /// </summary>
    private HttpClient Client(Uri baseAddress) => new(new HttpLoggingHandler(GetAppToken)) { BaseAddress = baseAddress };

    /// <summary>
    /// The app token (password grant of the app's own user), renewed 30 seconds before it expires.
    /// A failed request leaves it null, so the call that needed it is answered 401 by the server.
    /// </summary>
    private async Task<string> GetAppToken()
    {
        // Held across the token request itself, so a second caller waits and then finds the fresh
        // token instead of asking again.
        await _tokenLock.WaitAsync();
        try
        {
            // The token is null after a failed fetch, and the expiry is in the past once it
            // lapses, so both cases lead to a new request.
            if (_token is null || DateTime.UtcNow >= _tokenExpiry)
            {
                // This request carries its own Basic header, built from fixed colon-joined text
                // encoded as UTF-8 and then Base64. Going through Headers would re-enter this
                // method and wait on the lock it already holds.
                var (response, _) = await ExecuteRequest<TokenResponseV2, GenericErrorResponse>(_oauth.GetAppTokenV1(
                    new TokenRequestV2
                    {
                        GrantType = "password",
                        Scope = "YOUR_OAUTH_SCOPE",
                        Usuario = "YOUR_APP_USER",
                        Password = "YOUR_APP_PASSWORD"
                    },
                    new Dictionary<string, string>
                    {
                        { "Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("CLIENT_ID:CLIENT_SECRET")) }
                    }));

                // A missing reply clears the token, and the next call asks for one again.
                _token = response?.AccessToken;
                // ExpiresIn arrives as text. "3600" gives an expiry 3570 seconds from now. Missing
                // or unparsable text gives 0 - 30, an expiry already past, so the next call
                // fetches again.
                _tokenExpiry = DateTime.UtcNow.AddSeconds((int.TryParse(response?.ExpiresIn, out var seconds) ? seconds : 0) - 30);
            }

            return _token;
        }
        finally
        {
            // Released in finally, so an exception thrown during the fetch does not leave every
            // later caller waiting.
            _tokenLock.Release();
        }
    }

    /// <summary>
    /// Builds a fresh collection per call. When the token fetch failed, the value is "Bearer " with
    /// nothing after it.
    /// </summary>
    private async Task<IDictionary<string, string>> Headers() =>
        new Dictionary<string, string> { { "Authorization", $"Bearer {await GetAppToken()}" } };

    /// <summary>
    /// The client id and criterion go out as text, while page size and page number stay numeric.
    /// The caller's GUID becomes the request's trace id, so each pawn in a page can be tied back to
    /// the request that loaded it.
    /// </summary>
    public async Task<(PartidaResponse Partida, GenericErrorResponse Error)> GetBalance(int clientId, int criteria, string guid, int pageSize, int paginationKey) =>
        await ExecuteRequest<PartidaResponse, GenericErrorResponse>(Definitions.GetBalance(new BoletasRequest
        {
            IdCliente = clientId.ToString(),
            Criterios = new CriteriosRequest { CriterioBoleta = criteria.ToString() },
            Trazabilidad = new TrazabilidadRequest { IdPeticion = guid },
            Paginacion = new PaginacionRequest { TamanoPagina = pageSize, NumeroPagina = paginationKey }
        }, await Headers()));

    /// <summary>
    /// Headers is awaited before the Refit method runs, so the token is in hand when the request is
    /// created. The offers client takes the headers first; the gateway methods take them last.
    /// </summary>
    public async Task<(CertificadoExhibicionResponse Certificado, GenericErrorResponse Error)> GenerarCertificadoNoExhibicion(SolicitudCertificado request) =>
        await ExecuteRequest<CertificadoExhibicionResponse, GenericErrorResponse>(_ofertas.GenerarCertificadoNoExhibicion(await Headers(), request));

    /// <summary>
    /// Both Oxxo reference calls read their failures into ErrorResponseOxxo instead of
    /// GenericErrorResponse.
    /// </summary>
    public async Task<(ReferenciaOxxoResponse Referencia, ErrorResponseOxxo Error)> GenerarReferenciaOxxo(ReferenciaOxxoRequest request) =>
        await ExecuteRequest<ReferenciaOxxoResponse, ErrorResponseOxxo>(Definitions.GenerarReferenciaOxxo(request, await Headers()));

    public async Task<(PdfOxxoResponse Pdf, ErrorResponseOxxo Error)> GenerarPdfReferenciaOxxo(PdfOxxoRequest request) =>
        await ExecuteRequest<PdfOxxoResponse, ErrorResponseOxxo>(Definitions.GenerarPdfReferenciaOxxo(request, await Headers()));

    /// <summary>
    /// The execute, finalize and receipt calls are independent wrappers sharing Definitions and a
    /// header collection; any order between them is kept by the caller.
    /// </summary>
    public async Task<(ExecutePaymentTransactionResponse paymentTransactionResponse, GenericErrorResponse error)> ExecutePaymentTransactionAsync(ExecutePaymentTransactionRequest paymentTransactionRequest) =>
        await ExecuteRequest<ExecutePaymentTransactionResponse, GenericErrorResponse>(Definitions.ExecutePaymentTransactionAsync(paymentTransactionRequest, await Headers()));

    public async Task<(FinalizePaymentTransactionResponse finalizePaymentTransactionResponse, GenericErrorResponse error)> FinalizePaymentTransactionAsync(FinalizePaymentTransactionRequest finalizePaymentTransaction) =>
        await ExecuteRequest<FinalizePaymentTransactionResponse, GenericErrorResponse>(Definitions.FinalizePaymentTransactionAsync(finalizePaymentTransaction, await Headers()));

    public async Task<(GetTransactionReceiptResponse receipt, GenericErrorResponse error)> GetTransactionReceiptAsync(GetTransactionReceiptRequest transactionReceiptRequest) =>
        await ExecuteRequest<GetTransactionReceiptResponse, GenericErrorResponse>(Definitions.GetTransactionReceiptAsync(transactionReceiptRequest, await Headers()));

    /// <summary>
    /// The operation number is passed to the payment query client as given, and failures are parsed
    /// into ConsultaPagoError.
    /// </summary>
    public async Task<(ConsultaPagoResponse balance, ConsultaPagoError error)> ConsultaStatusPago(string NoOperacion) =>
        await ExecuteRequest<ConsultaPagoResponse, ConsultaPagoError>(_consultaPagos.ConsultaPago(await Headers(), NoOperacion));

    /// <summary>
    /// The watch, jewel, coin and car catalog calls pass no header collection and are not async:
    /// they return ExecuteRequest's task directly, and their token comes from the client's handler.
    /// </summary>
    public Task<(WatchBrand catalogModel, GenericErrorResponse errorMessage)> GetCatalogRelojMarca(string marca) =>
        ExecuteRequest<WatchBrand, GenericErrorResponse>(Definitions.GetCatalogRelojMarca(marca));

    public Task<(WatchBrand catalogModel, GenericErrorResponse errorMessage)> GetCatalogoRelojModelo(string marca) =>
        ExecuteRequest<WatchBrand, GenericErrorResponse>(Definitions.GetCatalogoRelojModelo(marca));

    /// <summary>
    /// Each watch returned carries an image location, the key that GetCatalogRelojFotografia later
    /// looks its photo up by.
    /// </summary>
    public Task<(Watch catalogModel, GenericErrorResponse errorMessage)> GetCatalogReloj(string Marca, string Modelo) =>
        ExecuteRequest<Watch, GenericErrorResponse>(Definitions.GetCatalogReloj(Marca, Modelo));

    /// <summary>
    /// The photo locations go out as one array under "ubicacionImagenReloj", the key each
    /// returned photo is matched back by.
    /// </summary>
    public Task<(WatchPhoto catalogModel, GenericErrorResponse errorMessage)> GetCatalogRelojFotografia(string[] fotografias) =>
        ExecuteRequest<WatchPhoto, GenericErrorResponse>(Definitions.GetCatalogRelojFotografia(new Dictionary<string, object> { { "ubicacionImagenReloj", fotografias } }));

    /// <summary>
    /// Kilates and both coin catalogs send an empty GenericCatalogRequest as the body.
    /// </summary>
    public Task<(BaseCatalogModel catalogModel, GenericErrorResponse errorMessage)> GetCatalogKilates() =>
        ExecuteRequest<BaseCatalogModel, GenericErrorResponse>(Definitions.GetCatalogKilates(new GenericCatalogRequest()));

    public Task<(CoinCatalogRange catalogModel, GenericErrorResponse errorMessage)> GetCatalogMonedasRangos() =>
        ExecuteRequest<CoinCatalogRange, GenericErrorResponse>(Definitions.GetCatalogMonedasRangos(new GenericCatalogRequest()));

    public Task<(CoinCatalogRange catalogModel, GenericErrorResponse errorMessage)> GetCatalogMonedasTipos() =>
        ExecuteRequest<CoinCatalogRange, GenericErrorResponse>(Definitions.GetCatalogMonedasTipos(new GenericCatalogRequest()));

    /// <summary>
    /// CaratageId is sent as KilatajeId, so the workmanship list returned depends on the carat
    /// passed in.
    /// </summary>
    public Task<(BaseCatalogModel catalogModel, GenericErrorResponse errorMessage)> GetCatalogHechura(int CaratageId) =>
        ExecuteRequest<BaseCatalogModel, GenericErrorResponse>(Definitions.GetCatalogHechura(new KilatajeRequest { KilatajeId = CaratageId }));

    public Task<(CarModel catalogModel, GenericErrorResponse errorMessage)> GetAutoMarca() =>
        ExecuteRequest<CarModel, GenericErrorResponse>(Definitions.GetAutoMarca());

    /// <summary>
    /// parentId selects the children of an entry from the level above, so these calls are made one
    /// level at a time.
    /// </summary>
    public Task<(CarModel catalogModel, GenericErrorResponse errorMessage)> GetAutoSubMarca(string parentId) =>
        ExecuteRequest<CarModel, GenericErrorResponse>(Definitions.GetAutoSubMarca(parentId));

    public Task<(CarModel catalogModel, GenericErrorResponse errorMessage)> GetAutoModelo(string parentId) =>
        ExecuteRequest<CarModel, GenericErrorResponse>(Definitions.GetAutoModelo(parentId));

    public Task<(CarVersionModel catalogModel, GenericErrorResponse errorMessage)> GetAutoVersion(string parentId) =>
        ExecuteRequest<CarVersionModel, GenericErrorResponse>(Definitions.GetAutoVersion(parentId));

    /// <summary>
    /// clase and modelo select the mileage bands. Each band's cantidad is an amount added to the
    /// car's price, negative for a penalty.
    /// </summary>
    public Task<(CarMileageModel catalogModel, GenericErrorResponse errorMessage)> GetAutoKilometraje(string clase, int modelo) =>
        ExecuteRequest<CarMileageModel, GenericErrorResponse>(Definitions.GetAutoKilometraje(new KilometrajeRequest { Clase = clase, Modelo = modelo }));

    /// <summary>
    /// GetAvaluos and GetOfertas take the same AvaluoRequest and parse into AppraisalResponse; only
    /// the Refit endpoint differs.
    /// </summary>
    public Task<(AppraisalResponse appraisalResponse, GenericErrorResponse errorMessage)> GetAvaluos(AvaluoRequest request) =>
        ExecuteRequest<AppraisalResponse, GenericErrorResponse>(Definitions.GetAvaluos(request));

    public Task<(AppraisalResponse appraisalResponse, GenericErrorResponse errorMessage)> GetOfertas(AvaluoRequest request) =>
        ExecuteRequest<AppraisalResponse, GenericErrorResponse>(Definitions.GetOfertas(request));

    /// <summary>
    /// Each electronics catalog call awaits headers, then hands its task to Registry, because they
    /// all parse into ElectronicsSimulatorPropertiesData.
    /// </summary>
    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetPantallaMarca(string catalog) =>
        await Registry(_catalogos.GetPantallaMarca(await Headers(), catalog));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetPantallaModelo(string catalog, string catalogParent) =>
        await Registry(_catalogos.GetPantallaModelo(await Headers(), catalog, catalogParent));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetPantallaTamano(string catalog, string catalogParent) =>
        await Registry(_catalogos.GetPantallaTamano(await Headers(), catalog, catalogParent));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetPantallaCaracteristica(string catalog, string catalogParent) =>
        await Registry(_catalogos.GetPantallaCaracteristica(await Headers(), catalog, catalogParent));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetPhoneMarca(string catalog) =>
        await Registry(_catalogos.GetPhoneMarca(await Headers(), catalog));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetPhoneModelo(string catalog, string catalogParent) =>
        await Registry(_catalogos.GetPhoneModelo(await Headers(), catalog, catalogParent));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetPhoneCapacidad(string catalog, string catalogParent) =>
        await Registry(_catalogos.GetPhoneCapacidad(await Headers(), catalog, catalogParent));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetGameMarca(string catalog) =>
        await Registry(_catalogos.GetGameMarca(await Headers(), catalog));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetGameModelo(string catalog, string catalogParent) =>
        await Registry(_catalogos.GetGameModelo(await Headers(), catalog, catalogParent));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetGameVersion(string catalog, string catalogParent) =>
        await Registry(_catalogos.GetGameVersion(await Headers(), catalog, catalogParent));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetLaptopMarca(string catalog) =>
        await Registry(_catalogos.GetLaptopMarca(await Headers(), catalog));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetLaptopModelo(string catalog, string catalogParent) =>
        await Registry(_catalogos.GetLaptopModelo(await Headers(), catalog, catalogParent));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetLaptopProc(string catalog, string catalogParent) =>
        await Registry(_catalogos.GetLaptopProc(await Headers(), catalog, catalogParent));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetLaptopMemory(string catalog, string catalogParent) =>
        await Registry(_catalogos.GetLaptopMemory(await Headers(), catalog, catalogParent));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetLaptopRam(string catalog, string catalogParent) =>
        await Registry(_catalogos.GetLaptopRam(await Headers(), catalog, catalogParent));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetTabletMarca(string catalog) =>
        await Registry(_catalogos.GetTabletMarca(await Headers(), catalog));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetTabletModelo(string catalog, string catalogParent) =>
        await Registry(_catalogos.GetTabletModelo(await Headers(), catalog, catalogParent));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetTabletTamano(string catalog, string catalogParent) =>
        await Registry(_catalogos.GetTabletTamano(await Headers(), catalog, catalogParent));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetTabletMemoria(string catalog, string catalogParent) =>
        await Registry(_catalogos.GetTabletMemoria(await Headers(), catalog, catalogParent));

    public async Task<(ElectronicsSimulatorPropertiesData electronicsSimulatorPropertiesData, GenericErrorResponse error)> GetSubRamos(string catalog) =>
        await Registry(_catalogos.GetSubRamos(await Headers(), catalog));

    /// <summary>
    /// Fixes the response and error types once for the electronics catalogs, so each caller only
    /// supplies the request task.
    /// </summary>
    private Task<(ElectronicsSimulatorPropertiesData, GenericErrorResponse)> Registry(Task<HttpResponseMessage> request) =>
        ExecuteRequest<ElectronicsSimulatorPropertiesData, GenericErrorResponse>(request);

    /// <summary>
    /// The branch finder answers a bare JSON array of branches.
    /// </summary>
    public Task<(List<Sucursal> listSucursales, GenericErrorResponse error)> GetSucursalUsingCP(PostalCodeRequest request) =>
        ExecuteRequest<List<Sucursal>, GenericErrorResponse>(_catalogos.BuscarSucursalesPorCodigoPostal(request.codigo_postal, request.articulo, request.limite));

    /// <summary>
    /// The electronics simulation goes to the communication client as the body, with the header
    /// collection.
    /// </summary>
    public async Task<(ElectronicsEmailResponse result, GenericErrorResponse Error)> SendEmail(ElectronicsSimulatorEmail simulatorEmail) =>
        await ExecuteRequest<ElectronicsEmailResponse, GenericErrorResponse>(_comunicacion.SendEmail(await Headers(), simulatorEmail));

    /// <summary>
    /// The three journey calls share the journey client and the JornadaResponse reply; create, next
    /// and jump each go to their own endpoint.
    /// </summary>
    public async Task<(JornadaResponse journeyResponse, GenericErrorResponse fault)> CreateJourney(CreateJourney request) =>
        await ExecuteRequest<JornadaResponse, GenericErrorResponse>(_journey.CreateJourney(await Headers(), request));

    public async Task<(JornadaResponse journeyResponse, GenericErrorResponse error)> CreateNextJourney(NextRequest request) =>
        await ExecuteRequest<JornadaResponse, GenericErrorResponse>(_journey.JornadaNext(await Headers(), request));

    public async Task<(JornadaResponse journeyResponse, GenericErrorResponse error)> CreateJumpJourney(CreateJumpJourneyRequest request) =>
        await ExecuteRequest<JornadaResponse, GenericErrorResponse>(_journey.JornadaJump(await Headers(), request));

    /// <summary>
    /// The email goes out as a one-key body under correo, with the header collection.
    /// </summary>
    public async Task<(ClienteResponse userResponse, GenericErrorResponse error)> GetUserData(string userEmail) =>
        await ExecuteRequest<ClienteResponse, GenericErrorResponse>(Definitions.GetUserData(
            new Dictionary<string, object> { { "correo", userEmail } }, await Headers()));

    /// <summary>
    /// The four values are sent as one JSON object through the V2 client, with the header
    /// collection; the last parameter goes under tarjetaMonte.
    /// </summary>
    public async Task<(TokenRegistryResponse tokenRegistryResponse, GenericErrorResponse error)> TokenRegistration(string clientid, string tokentFirebase, string tokentAzure, string gartaTra) =>
        await ExecuteRequest<TokenRegistryResponse, GenericErrorResponse>(_eltenorV2.TokenRegistration(await Headers(), new Dictionary<string, object>
        {
            { "idCliente", clientid },
            { "tokenFirebase", tokentFirebase },
            { "tokenAzure", tokentAzure },
            { "tarjetaMonte", gartaTra }
        }));

    /// <summary>
    /// Step one sends only the email under correo. Step two sends the email, the new password and
    /// the token together in one body.
    /// </summary>
    public Task<(SolicitudReinicioResponse Result, GenericErrorResponse error)> PasswordRecoveryStep1(string email) =>
        ExecuteRequest<SolicitudReinicioResponse, GenericErrorResponse>(Definitions.PasswordRecoveryStep1(
            new Dictionary<string, object> { { "correo", email } }));

    public Task<(ValidarDatosResponse Result, GenericErrorResponse error)> PasswordRecoveryStep2(string email, string newPassword, string token) =>
        ExecuteRequest<ValidarDatosResponse, GenericErrorResponse>(Definitions.PasswordRecoveryStep2(
            new Dictionary<string, object> { { "correo", email }, { "contrasena", newPassword }, { "token", token } }));

    /// <summary>
    /// The token is sent under codigoVerificacion, with no header collection.
    /// </summary>
    public Task<(ValidateTokenResponse result, GenericErrorResponse error)> ValidateTokenAsync(string token) =>
        ExecuteRequest<ValidateTokenResponse, GenericErrorResponse>(Definitions.ValidateTokenAsync(
            new Dictionary<string, object> { { "codigoVerificacion", token } }));

    /// <summary>
    /// The body holds tarjetaMonte and telefono; no header collection is passed.
    /// </summary>
    public Task<(CodeSmsResponse Result, GenericErrorResponse error)> GenerateCode(string credential, string phoneNumber) =>
        ExecuteRequest<CodeSmsResponse, GenericErrorResponse>(Definitions.GenerateCode(
            new Dictionary<string, object> { { "tarjetaMonte", credential }, { "telefono", phoneNumber } }));

    /// <summary>
    /// isRecoverPassword is sent as a JSON boolean under recuperarContrasena, and stays false
    /// unless the caller sets it.
    /// </summary>
    public Task<(CodeSmsResponse Result, GenericErrorResponse error)> SendSMS(string numeroTelefono, string codigo, bool isRecoverPassword = false) =>
        ExecuteRequest<CodeSmsResponse, GenericErrorResponse>(Definitions.SendSMS(
            new Dictionary<string, object> { { "numeroTelefono", numeroTelefono }, { "codigo", codigo }, { "recuperarContrasena", isRecoverPassword } }));
}
