namespace GartaTra.UI.Resources.Styles;

/// <summary>
/// Definición de los estilos para el loader de tareas.
/// </summary>
public partial class TaskLoaderStyles : ResourceDictionary
{
    /// <summary>
    /// Inicializa una nueva instancia de la clase <see cref="TaskLoaderStyles"/>.
    /// </summary>
    public TaskLoaderStyles()
	{
		// Loads the XAML; without it this dictionary holds no templates.
		InitializeComponent();
    }
}
