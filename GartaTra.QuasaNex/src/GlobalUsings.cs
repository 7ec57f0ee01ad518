// The usings the view models share (Screens, Phones and Laptops name none of their own).
global using GartaTra.Domain.Enums.Services;
global using GartaTra.Domain.Interfaces.Services;
global using GartaTra.Domain.Interfaces.UseCases;
global using GartaTra.Legacy.Models;
global using GartaTra.Legacy.Services.Models.Originacion;
global using GartaTra.QuasaNex.Extensions;
global using GartaTra.QuasaNex.Resources.Strings;
