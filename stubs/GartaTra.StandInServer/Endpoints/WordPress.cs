// Stand-in for the app's backends: the WordPress content site (IWordPressApiDefinitions): advices,
// the promotions in force today and the frequent questions (content.json).
namespace GartaTra.StandInServer;

public static class WordPress
{
    public static void Map(WebApplication app)
    {
        var api = app.MapGroup("/wp-json/gartatra/v1");

        api.MapGet("/advices", (Store s) =>
        {
            lock (s) return J.Ok(new { advices = s.Content["advices"].Objects().Select(a => new { id = a.I("id"), title = a.S("title"), excerpt = a.S("excerpt") }).ToList() });
        });

        api.MapGet("/promotions", (Store s) =>
        {
            lock (s)
                return J.Ok(new
                {
                    promotions = s.Content["promotions"].Objects().Where(p => p.Date("startDate") <= DateTime.Now && DateTime.Now <= p.Date("endDate"))
                        .Select(p => new
                        {
                            id = p.I("id"), title = p.S("title"), excerpt = p.S("excerpt"), link = p.S("link"),
                            thumbnail = p.S("image") is { } i && i.StartsWith("//") ? "https:" + i : p.S("image"),
                        }).ToList(),
                });
        });

        api.MapGet("/helps", (Store s) =>
        {
            lock (s) return J.Ok(s.Content["helps"].Objects().Select(h => new { id = h.I("id"), title = h.S("question"), content = h.S("answer"), category = h.S("category") }).ToList());
        });
    }
}
