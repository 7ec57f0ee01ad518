/*
 * Refit contract for many of the remote operations behind IApiManager: balances, payment
 * transactions, receipts, payment references, account recovery and verification codes under
 * /ELTENOR, and catalogs, appraisals and offers under /api. Refit generates the client from these
 * attributes, so each route, verb and static header is fixed here. Every method returns the raw
 * HttpResponseMessage for the caller to read and deserialize. Headers declared on the interface
 * reach every method, and methods that declare their own Headers replace the values with the same
 * names.
 */
using GartaTra.Legacy.Models.Oxxo;
using GartaTra.Legacy.Services.Models;
using Refit;

namespace GartaTra.Legacy.Services.Contracts
{
    /// <summary>
    /// The Authorization value is only the scheme word with no token, so a credential is sent only
    /// if the per-call header collection or the client's handlers add one. Methods without a
    /// HeaderCollection parameter send just these static values.
    /// </summary>
    [Headers(
    "idConsumidor: 25",
    "idDestino: 14",
    "usuario: usuarioMonte",
    "Authorization: Bearer"
    )]
    public interface IEltenorApi
    {
        /// <summary>
        /// The balance query goes in the body as a BoletasRequest, and the dictionary adds headers
        /// for each call.
        /// </summary>
        [Post("/ELTENOR/OperacionPrendaria/Partidas/v1/Cliente")]
        Task<HttpResponseMessage> GetBalance(BoletasRequest balanceRequest, [HeaderCollection] IDictionary<string, string> headers);


        /// <summary>
        /// The method-level headers change idDestino from 14 to 100 for this call and for the
        /// finalize step, and set a JSON content type.
        /// </summary>
        [Post("/ELTENOR/OperacionPrendaria/OperacionesEnLinea/Transaccion.svc/v1/Transaccion")]
        [Headers(
            "idConsumidor: 25",
            "idDestino: 100",
            "usuario: usuarioMonte",
            "Authorization: Bearer",
            "Content-Type: application/json;charset=utf-8"
        )]
        Task<HttpResponseMessage> ExecutePaymentTransactionAsync(ExecutePaymentTransactionRequest paymentTransactionRequest, [HeaderCollection] IDictionary<string, string> headers);


        [Post("/ELTENOR/OperacionPrendaria/OperacionesEnLinea/Transaccion.svc/v1/FinalizarTransaccion")]
        [Headers(
            "idConsumidor: 25",
            "idDestino: 100",
            "usuario: usuarioMonte",
            "Authorization: Bearer",
            "Content-Type: application/json;charset=utf-8"
        )]
        Task<HttpResponseMessage> FinalizePaymentTransactionAsync(FinalizePaymentTransactionRequest finalizePaymentTransaction, [HeaderCollection] IDictionary<string, string> headers);

        /// <summary>
        /// Declares no headers of its own, so the receipt call keeps the interface-wide idDestino
        /// 14.
        /// </summary>
        [Post("/ELTENOR/OperacionPrendaria/OperacionesEnLinea/Transaccion.svc/v1/Recibos/Detalle")]
        Task<HttpResponseMessage> GetTransactionReceiptAsync(GetTransactionReceiptRequest transactionReceiptRequest, [HeaderCollection] IDictionary<string, string> headers);



        /// <summary>
        /// Both reference calls post to the Pagos v2 Folios routes, sending the interface headers
        /// plus the per-call collection.
        /// </summary>
        [Post("/ELTENOR/Pagos/v2/Folios/Generar")]
        Task<HttpResponseMessage> GenerarReferenciaOxxo(
            ReferenciaOxxoRequest request,
            [HeaderCollection] IDictionary<string, string> headers);

        [Post("/ELTENOR/Pagos/v2/Folios/GeneraPDF")]
        Task<HttpResponseMessage> GenerarPdfReferenciaOxxo(
            PdfOxxoRequest request,
            [HeaderCollection] IDictionary<string, string> headers);

        /// <summary>
        /// Recovery and verification calls send Dictionary bodies serialized as JSON objects, so
        /// the caller sets the key names and nothing checks them at compile time; Step2 uses PUT
        /// instead of POST.
        /// </summary>
        [Post("/ELTENOR/GestionClientes/UsuariosMonte/v1/solicitarReinicioContrasena")]
        Task<HttpResponseMessage> PasswordRecoveryStep1(Dictionary<string, object> passwordRecoveryRequest);

        [Put("/ELTENOR/GestionClientes/UsuariosMonte/v1/registrarContrasena")]
        Task<HttpResponseMessage> PasswordRecoveryStep2(Dictionary<string, object> passwordRecoveryRequest);

        /// <summary>
        /// The colon in Codigo:Validar is part of the route and separates validation from code
        /// generation on the same base path.
        /// </summary>
        [Post("/ELTENOR/Clientes/Verificacion/v1/Codigo:Validar")]
        Task<HttpResponseMessage> ValidateTokenAsync(Dictionary<string, object> validateTokenRequest);

        [Post("/ELTENOR/Clientes/Verificacion/v1/Codigo")]
        Task<HttpResponseMessage> GenerateCode(Dictionary<string, object> request);

        /// <summary>
        /// Changes idDestino to 2 and takes no header collection, so only these static headers go
        /// with the SMS request.
        /// </summary>
        [Post("/ELTENOR/Utileria/Mensajeria/v2/enviarSMS")]
        [Headers(
            "idConsumidor: 25",
            "idDestino: 2",
            "usuario: usuarioMonte",
            "Authorization: Bearer",
            "Content-Type: application/json;charset=utf-8"
        )]
        Task<HttpResponseMessage> SendSMS(Dictionary<string, object> request);

        [Post("/ELTENOR/GestionClientes/Cliente/v2/usuarioMonte")]
        Task<HttpResponseMessage> GetUserData(Dictionary<string, object> userInfoRequest, [HeaderCollection] IDictionary<string, string> headers);


        /// <summary>
        /// The route templates place values in the query string, and Refit URL-encodes each
        /// substituted value.
        /// </summary>
        [Get("/api/catalogos/v1/experiencia/reloj/marca?valor={marca}")]
        Task<HttpResponseMessage> GetCatalogRelojMarca(string marca);

        [Get("/api/catalogos/v1/experiencia/reloj/modelo?marca={marca}")]
        Task<HttpResponseMessage> GetCatalogoRelojModelo(string marca);

        [Get("/api/catalogos/v1/experiencia/reloj?marca={Marca}&modeloLinea={ModeloLinea}")]
        Task<HttpResponseMessage> GetCatalogReloj(string Marca, string ModeloLinea);

        [Post("/api/catalogos/v1/experiencia/reloj/fotografia")]
        Task<HttpResponseMessage> GetCatalogRelojFotografia(Dictionary<string, object> request);

        /// <summary>
        /// These catalog calls are GETs with a request object, so Refit sends the object's
        /// properties as query parameters rather than as a body.
        /// </summary>
        [Get("/api/catalogos/v1/experiencia/kilates")]
        Task<HttpResponseMessage> GetCatalogKilates(GenericCatalogRequest request);

        [Get("/api/catalogos/v1/experiencia/monedas_rangos")]
        Task<HttpResponseMessage> GetCatalogMonedasRangos(GenericCatalogRequest request);

        [Get("/api/catalogos/v1/experiencia/monedas_tipos")]
        Task<HttpResponseMessage> GetCatalogMonedasTipos(GenericCatalogRequest request);

        /// <summary>
        /// Uses POST with a KilatajeRequest body, unlike the GET-based kilates and coin catalogs
        /// above it.
        /// </summary>
        [Post("/api/catalogos/v1/experiencia/hechura_tipos")]
        Task<HttpResponseMessage> GetCatalogHechura(KilatajeRequest request);

        //Autos
        [Get("/api/catalogos/v1/experiencia/auto_marca")]
        Task<HttpResponseMessage> GetAutoMarca();

        /// <summary>
        /// The query fixes channel=ExpPrendaria and names auto_marca as the parent collection, so
        /// parentId must come from a brand result; the next two methods repeat this pattern one
        /// level further down.
        /// </summary>
        [Get("/api/catalogos/v1/experiencia/auto_submarca?channel=ExpPrendaria&parentCollection=auto_marca&parentID={parentId}")]
        Task<HttpResponseMessage> GetAutoSubMarca(string parentId);

        [Get("/api/catalogos/v1/experiencia/auto_modelo?channel=ExpPrendaria&parentCollection=auto_submarca&parentID={parentId}")]
        Task<HttpResponseMessage> GetAutoModelo(string parentId);

        [Get("/api/catalogos/v1/experiencia/auto_version?channel=ExpPrendaria&parentCollection=auto_modelo&parentID={parentId}")]
        Task<HttpResponseMessage> GetAutoVersion(string parentId);

        [Post("/api/catalogos/v1/experiencia/auto_kilometraje")]
        Task<HttpResponseMessage> GetAutoKilometraje(KilometrajeRequest request);



        /// <summary>
        /// Both routes accept the same AvaluoRequest body but are served under different /api
        /// paths.
        /// </summary>
        [Post("/api/avaluos/v1/avaluo")]
        Task<HttpResponseMessage> GetAvaluos(AvaluoRequest request);

        [Post("/api/ofertas/v1/experiencia/credito/recomendacion")]
        Task<HttpResponseMessage> GetOfertas(AvaluoRequest request);
    }
}
