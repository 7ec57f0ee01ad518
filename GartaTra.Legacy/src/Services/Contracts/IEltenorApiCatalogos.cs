/*
 * Declares a Refit client for a catalog service where nearly every method sends the same GET to
 * the catalog registry path. The list that comes back depends only on the catalog query value the
 * caller passes and, for the methods that take it, on catalogParent. Request headers are passed
 * per call through the header dictionary instead of being fixed on the interface. Every method
 * returns the raw HttpResponseMessage, so checking the status and parsing the body are left to the
 * caller. One method differs: it posts a multipart form to a branch search path.
 */
using Refit;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace GartaTra.Legacy.Services.Contracts;

/// <summary>
/// Method names only label call sites. Two calls with equal arguments send identical requests,
/// whichever registry method is used, so the catalog string alone selects the data.
/// </summary>
public interface IEltenorApiCatalogos
{
    /// <summary>
    /// The route has no placeholder, so Refit sends each AliasAs parameter as a query string item.
    /// For example, catalog=X produces /api/catalogos/v1/catalog/registry?catalog=X.
    /// </summary>
    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetPantallaMarca(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog
        );

    /// <summary>
    /// Adds catalogParent as a second query item on the same path. For example, catalog=A with
    /// catalogParent=B produces ?catalog=A&amp;catalogParent=B.
    /// </summary>
    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetPantallaModelo(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog,
        [AliasAs("catalogParent")] string catalogParent
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetPantallaTamano(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog,
        [AliasAs("catalogParent")] string catalogParent
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetPantallaCaracteristica(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog,
        [AliasAs("catalogParent")] string catalogParent
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetPhoneMarca(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetPhoneModelo(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog,
        [AliasAs("catalogParent")] string catalogParent
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetPhoneCapacidad(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog,
        [AliasAs("catalogParent")] string catalogParent
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetGameMarca(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetGameModelo(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog,
        [AliasAs("catalogParent")] string catalogParent
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetGameVersion(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog,
        [AliasAs("catalogParent")] string catalogParent
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetLaptopMarca(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetLaptopModelo(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog,
        [AliasAs("catalogParent")] string catalogParent
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetLaptopProc(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog,
        [AliasAs("catalogParent")] string catalogParent
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetLaptopMemory(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog,
        [AliasAs("catalogParent")] string catalogParent
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetLaptopRam(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog,
        [AliasAs("catalogParent")] string catalogParent
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetTabletMarca(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetTabletModelo(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog,
        [AliasAs("catalogParent")] string catalogParent
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetTabletTamano(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog,
        [AliasAs("catalogParent")] string catalogParent
        );

    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetTabletMemoria(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog,
        [AliasAs("catalogParent")] string catalogParent
        );

    /// <summary>
    /// Unlike the registry lookups, this posts multipart/form-data with the fixed boundary given
    /// here. It sends codigo_postal, articulo and limite as separate form parts, and limite is
    /// written as its decimal text, so 5 becomes "5". It takes no header collection, so only
    /// headers configured on the underlying client apply, and its path sits under a different API
    /// prefix.
    /// </summary>
    [Multipart($"----MyGreatBoundary")]
    [Post($"/api/v2.0/buscador/sucursales/producto")]
    Task<HttpResponseMessage> BuscarSucursalesPorCodigoPostal(
        [AliasAs("codigo_postal")] string codigoPostal,
        [AliasAs("articulo")] string articulo,
        [AliasAs("limite")] int limite
    );
    
    
    /// <summary>
    /// Has the same request shape as the other lookups that take only catalog, so the catalog value
    /// alone decides what is returned.
    /// </summary>
    [Get($"/api/catalogos/v1/catalog/registry")]
    Task<HttpResponseMessage> GetSubRamos(
        [HeaderCollection] IDictionary<string, string> headers,
        [AliasAs("catalog")] string catalog
        );
}
