/*
 * Refit sends these properties under their AliasAs names, and a new instance asks for page 1 with
 * 10 items per page.
 */
using Refit;

namespace GartaTra.Legacy.Services.Models
{
    public class GenericCatalogRequest
    {
        [AliasAs("per_page")]
        public int PerPage { get; set; } = 10;

        [AliasAs("channel")]
        public string Channel { get; set; } = "ExpPrendaria";

        [AliasAs("page")]
        public int Page { get; set; } = 1;
    }
}
