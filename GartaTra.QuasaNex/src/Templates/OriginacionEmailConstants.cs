namespace GartaTra.QuasaNex.Templates;

/// <summary>
/// The item's specs as the simulation e-mail shows them (its DescripcionElectronico), one
/// template per kind of electronics, filled with string.Format in the order the simulator asks for
/// them.
/// </summary>
public static class OriginacionEmailConstants
{
    public const string ScreenTemplate = "<ul><li>Marca: {0}</li><li>Modelo: {1}</li><li>Tamaño: {2}</li><li>Característica especial: {3}</li><li>Condición: {4}</li></ul>";

    public const string LaptopTemplate = "<ul><li>Marca: {0}</li><li>Modelo: {1}</li><li>Versión: {2}</li><li>Memoria interna: {3}</li><li>Memoria RAM: {4}</li><li>Condición: {5}</li></ul>";

    public const string ConsoleTemplate = "<ul><li>Marca: {0}</li><li>Modelo: {1}</li><li>Versión: {2}</li><li>Condición: {3}</li></ul>";

    public const string PhoneTemplate = "<ul><li>Marca: {0}</li><li>Modelo: {1}</li><li>Capacidad: {2}</li><li>Condición: {3}</li></ul>";

    public const string TabletsTemplate = "<ul><li>Marca: {0}</li><li>Modelo: {1}</li><li>Tamaño: {2}</li><li>Capacidad: {3}</li><li>Condición: {4}</li></ul>";
}
