using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.Domain.Parameters;

namespace GartaTra.QuasaNex.Extensions;

public static class ParametersExtensions
{
    /// <summary>
    /// Wraps named values as navigation parameters; the receiving view model reads them back from
    /// BaseParameter.Parameters by key.
    /// </summary>
    public static IParameters ToIParameters(this Dictionary<string, object> parameters) => new BaseParameter { Parameters = parameters };
}
