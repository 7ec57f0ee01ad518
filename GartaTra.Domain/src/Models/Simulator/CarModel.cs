namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// Car brands, sub-brands or models catalog page.
    /// </summary>
    public class CarModel : BaseCatalogModel
    {
    }

    /// <summary>
    /// Car versions catalog page; extendedDetail carries clase and precioVenta.
    /// </summary>
    public class CarVersionModel : BaseCatalogModel
    {
    }

    /// <summary>
    /// Car mileage bands catalog page; extendedDetail carries clase, modelo and cantidad.
    /// </summary>
    public class CarMileageModel : BaseCatalogModel
    {
    }
}
