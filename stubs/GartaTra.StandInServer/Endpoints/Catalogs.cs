// Stand-in for the app's backends: the catalogs ("experiencia": watches, carats, making types,
// coins, cars), the catalog registry (electronics and sub-branches, IEltenorApiCatalogos) and the
// branch finder.
using System.Globalization;
using System.Text.Json.Nodes;

namespace GartaTra.StandInServer;

public static class Catalogs
{
    private const string Experiencia = "/api/catalogos/v1/experiencia";
    private static readonly object Info = new { code = "200", status = "OK", message = "Consulta exitosa" };

    public static void Map(WebApplication app)
    {
        var catalogs = app.Store().Catalogs;
        var nodes = new Dictionary<string, JsonObject>();
        Index(catalogs["autos"].AsArray(), "auto", nodes);
        var registries = catalogs["registro"].AsObject();
        var k = 0;
        foreach (var (name, roots) in registries)
            Index(roots.AsArray(), $"R{++k}", nodes);

        app.MapGet(Experiencia + "/reloj/marca", (string valor) => J.Ok(new
        {
            registries = catalogs["relojes"]["marcas"].Objects()
                .Where(m => string.IsNullOrEmpty(valor) || Has(m.S("etiqueta"), valor) || m.S("abreviatura") == valor)
                .Select(m => new { abreviatura = m.S("abreviatura"), etiqueta = m.S("etiqueta"), calidad = "Lujo" }),
            info = Info,
        }));

        app.MapGet(Experiencia + "/reloj/modelo", (string marca) =>
        {
            if (string.IsNullOrEmpty(marca)) return Eltenor.Error(400, "Falta la marca.");
            var brand = catalogs["relojes"]["marcas"].Objects().FirstOrDefault(m => m.S("abreviatura") == marca);
            return J.Ok(new
            {
                registries = brand?["modelos"].Objects().Select(m => new { abreviatura = m.S("abreviatura"), etiqueta = m.S("etiqueta") }) ?? Enumerable.Empty<object>(),
                info = Info,
            });
        });

        app.MapGet(Experiencia + "/reloj", (string marca, string modeloLinea) =>
        {
            if (string.IsNullOrEmpty(marca) || string.IsNullOrEmpty(modeloLinea)) return Eltenor.Error(400, "Faltan la marca o el modelo.");
            return J.Ok(new
            {
                registries = catalogs["relojes"]["relojes"].Objects()
                    .Where(w => string.Equals(w.S("marca"), marca, StringComparison.OrdinalIgnoreCase) && Has(w.S("modelo"), modeloLinea))
                    .Select(w => new
                    {
                        tituloReloj = w.S("titulo"), modeloLineaReloj = w.S("modelo"), precioAuxiliar = J.Money(w.D("precio") * 0.9m),
                        ubicacionImagenReloj = $"relojes/{w.S("referencia")}.jpg", precioReloj = w.D("precio"), referenciaReloj = w.S("referencia"),
                        min = J.Money(w.D("precio") * 0.85m), max = J.Money(w.D("precio") * 1.15m), avg = w.D("precio"),
                    }),
                info = Info,
            });
        });

        app.MapPost(Experiencia + "/reloj/fotografia", async (HttpRequest request) =>
        {
            var body = await J.Body(request) as JsonObject;
            var locations = body?.Select(p => p.Value).OfType<JsonArray>().FirstOrDefault();
            if (locations == null) return Eltenor.Error(400, "Faltan las ubicaciones de las fotografías.");
            var known = catalogs["relojes"]["relojes"].Objects().Select(w => $"relojes/{w.S("referencia")}.jpg").ToHashSet();
            return J.Ok(new
            {
                registries = locations.Select(l => l?.ToString()).Where(known.Contains)
                    .Select(l => new { ubicacionImagenReloj = l, imagenReloj = catalogs.S("imagen") }),
                info = Info,
            });
        });

        app.MapGet(Experiencia + "/kilates", (HttpRequest request) => Page(request, catalogs["kilates"].Objects().Select(c =>
            Registry("kil-" + c.S("id"), "kilates", c.S("id"), $"{c.S("id")} kilates", new { abreviatura = c.S("id") + "K", calidad = c.S("calidad") }))));

        app.MapGet(Experiencia + "/monedas_rangos", (HttpRequest request) => Page(request, catalogs["monedas"]["rangos"].Objects().Select(c =>
            Registry("mr-" + c.S("id"), "monedas_rangos", c.S("id"), c.S("d"), null))));

        app.MapGet(Experiencia + "/monedas_tipos", (HttpRequest request) => Page(request, catalogs["monedas"]["tipos"].Objects().Select(c =>
            Registry("mt-" + c.S("id"), "monedas_tipos", c.S("id"), c.S("d"), null, "monedas_rangos", "mr-" + c.S("rango")))));

        app.MapPost(Experiencia + "/hechura_tipos", async (HttpRequest request) =>
        {
            var body = await J.Body(request);
            var carat = body.S("ExpPrendaria.extendedDetail.calidad_oro");
            if (carat == null) return Eltenor.Error(400, "Falta la calidad del oro.");
            var quality = catalogs["kilates"].Objects().FirstOrDefault(c => c.S("id") == carat)?.S("calidad");
            var found = quality == null ? new List<object>() : catalogs["hechuras"].Objects()
                .Where(h => h["kilates"] == null || h["kilates"].AsArray().Any(x => x.ToString() == carat))
                .Select(h => Registry("hec-" + h.S("id"), "hechura_tipos", h.S("id"), h.S("d"), new { abreviatura = h.S("abreviatura"), calidad = quality })).ToList();
            return J.Ok(new { registries = found, total = found.Count, info = Info });
        });

        app.MapGet(Experiencia + "/auto_marca", () => Children(catalogs["autos"].Objects(), "auto_marca", null));
        foreach (var (level, parent) in new[] { ("auto_submarca", "auto_marca"), ("auto_modelo", "auto_submarca"), ("auto_version", "auto_modelo") })
            app.MapGet(Experiencia + "/" + level, (string parentID, string parentCollection) =>
            {
                if (string.IsNullOrEmpty(parentID)) return Eltenor.Error(400, "Falta parentID.");
                if (parentCollection != null && parentCollection != parent) return Eltenor.Error(400, $"parentCollection debe ser {parent}.");
                return Children(nodes.TryGetValue(parentID, out var node) && node.S("_level") == parent ? node["c"].Objects() : Enumerable.Empty<JsonObject>(), level, parent);
            });

        app.MapPost(Experiencia + "/auto_kilometraje", async (HttpRequest request) =>
        {
            var body = await J.Body(request);
            var (carClass, year) = (body.S("ExpPrendaria.extendedDetail.clase"), body.I("ExpPrendaria.extendedDetail.modelo"));
            if (carClass == null || year == 0) return Eltenor.Error(400, "Faltan la clase o el modelo.");
            var age = DateTime.Today.Year - year;
            var found = age is < 0 or > 15 ? new List<object>() : catalogs["kilometraje"].Objects().Where(r => r.S("clase") is "*" || r.S("clase") == carClass).Select((r, i) =>
                Registry($"km-{carClass}-{i + 1}", "auto_kilometraje", (i + 1).ToString(),
                    string.Format(CultureInfo.InvariantCulture, "{0:N0} a {1:N0} km", r.I("ini"), r.I("fin")),
                    new { kilometroInicial = r.I("ini"), kilometroFinal = r.I("fin"), clase = carClass, modelo = year, cantidad = J.Money(r.D("cantidad") * (1 + age / 10m)) })).ToList();
            return J.Ok(new { registries = found, total = found.Count, info = Info });
        });

        app.MapGet("/api/catalogos/v1/catalog/registry", (string catalog, string catalogParent) =>
        {
            if (string.IsNullOrEmpty(catalog)) return Eltenor.Error(400, "Falta el catálogo.");
            var list = string.IsNullOrEmpty(catalogParent)
                // A first step names its group's catalog with the step's suffix (App_Exp_Prend_Pantallas_Marcas).
                ? (registries[catalog] ?? registries.FirstOrDefault(r => catalog.StartsWith(r.Key + "_")).Value)?.Objects() ?? Enumerable.Empty<JsonObject>()
                : nodes.TryGetValue(catalogParent, out var parent) ? parent["c"].Objects() : Enumerable.Empty<JsonObject>();
            return J.Ok(new
            {
                registries = list.Select(n => new
                {
                    _id = n.S("_id"), active = true, catalogId = catalog, catalogName = catalog, catalogParent = catalogParent ?? "",
                    description = n.S("d"), regKey = n.S("k") ?? n.S("d").ToLowerInvariant().Replace(' ', '_'), abreviatura = n.S("abreviatura"),
                }),
                info = Info,
            });
        });

        app.MapPost("/api/v2.0/buscador/sucursales/producto", async (HttpRequest request, Store s) =>
        {
            if (!request.HasFormContentType) return Eltenor.Error(400, "Se espera multipart/form-data.");
            var form = await request.ReadFormAsync();
            var (postalCode, article) = (form["codigo_postal"].ToString().Trim(), form["articulo"].ToString().Trim());
            if (postalCode.Length != 5 || !postalCode.All(char.IsDigit)) return Eltenor.Error(400, "El código postal no es válido.");
            var limit = int.TryParse(form["limite"], out var n) && n > 0 ? n : 3;
            var place = new[] { 5, 3, 2 }.Select(len => s.PostalCodes.FirstOrDefault(p => p.Key.StartsWith(postalCode[..len])).Value).FirstOrDefault(v => v != null);
            if (place == null) return J.Ok(Array.Empty<object>());
            var (lat, lng) = ((double)place[0], (double)place[1]);
            return J.Ok(s.Branches.Objects()
                .Where(b => article.Length == 0 || b["articulos"] == null || b["articulos"].AsArray().Any(a => string.Equals(a.ToString(), article, StringComparison.OrdinalIgnoreCase)))
                .Select(b => (branch: b, metres: Metres(lat, lng, (double)b["lat"], (double)b["lng"])))
                .OrderBy(x => x.metres).Take(limit)
                .Select(x => new
                {
                    sucursal_id = x.branch.S("id"), sucursal_nombre = x.branch.S("nombre"), sucursal_colonia = x.branch.S("colonia"),
                    sucursal_municipio = x.branch.S("municipio"), sucursal_direccion = x.branch.S("direccion"), sucursal_codigo_postal = x.branch.S("cp"),
                    sucursal_latitud = x.branch.S("lat"), sucursal_longitud = x.branch.S("lng"), sucursal_horario = x.branch.S("horario"),
                    sucursal_horario_adicional = x.branch.S("horarioAdicional"),
                    sucursal_google_maps = $"https://www.google.com/maps/search/?api=1&query={x.branch.S("lat")},{x.branch.S("lng")}",
                    sucursal_distancia = Math.Round(x.metres).ToString(CultureInfo.InvariantCulture),
                }));
        });
    }

    /// <summary>Gives every node of a tree its id (parent id + position) and parent.</summary>
    private static void Index(JsonArray nodes, string prefix, Dictionary<string, JsonObject> index)
    {
        var levels = new[] { "auto_marca", "auto_submarca", "auto_modelo", "auto_version" };
        var i = 0;
        foreach (var node in nodes.Objects())
        {
            var id = $"{prefix}-{++i}";
            node["_id"] = id;
            node["_level"] = prefix.StartsWith("auto") ? levels[id.Count(c => c == '-') - 1] : "registry";
            index[id] = node;
            if (node["c"] is JsonArray children) Index(children, id, index);
        }
    }

    private static IResult Children(IEnumerable<JsonObject> nodes, string level, string parentLevel)
    {
        var found = nodes.Select(n => Registry(n.S("_id"), level, n.S("_id"), n.S("d"),
            level == "auto_version" ? new { clase = n.S("clase"), precioVenta = n.D("venta"), precioCompra = n.D("compra") } : null,
            parentLevel, parentLevel == null ? null : n.S("_id")[..n.S("_id").LastIndexOf('-')])).ToList();
        return J.Ok(new { registries = found, total = found.Count, info = Info });
    }

    /// <summary>One catalog entry in the registry shape the app reads.</summary>
    private static object Registry(string id, string catalog, string code, string description, object detail, string parentCatalog = null, string parentId = null) => new
    {
        active = true, _id = id, catalogId = catalog,
        ExpPrendaria = new { id = code, description, extendedDetail = detail },
        ancestors = parentId == null ? Array.Empty<object>() : new object[] { new { catalog = parentCatalog, registry = parentId } },
    };

    /// <summary>Pages a list by the query's per_page and page (all of it when they are absent).</summary>
    private static IResult Page(HttpRequest request, IEnumerable<object> all)
    {
        var list = all.ToList();
        var size = int.TryParse(request.Query["per_page"], out var n) && n > 0 ? n : list.Count;
        var page = int.TryParse(request.Query["page"], out var p) && p > 0 ? p : 1;
        return J.Ok(new { registries = list.Skip((page - 1) * size).Take(size), total = list.Count, info = Info });
    }

    private static bool Has(string text, string part) => text?.Contains(part.Trim(), StringComparison.OrdinalIgnoreCase) == true;

    private static double Metres(double lat1, double lng1, double lat2, double lng2)
    {
        double Rad(double d) => d * Math.PI / 180;
        var a = Math.Pow(Math.Sin(Rad(lat2 - lat1) / 2), 2) + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Pow(Math.Sin(Rad(lng2 - lng1) / 2), 2);
        return 6371000 * 2 * Math.Asin(Math.Sqrt(a));
    }
}
