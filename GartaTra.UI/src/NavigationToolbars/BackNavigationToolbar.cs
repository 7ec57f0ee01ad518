/*
 * Builds a 52-high toolbar with only a back button, placed in a fixed 56-wide first column; the
 * star column after it takes the remaining width and stays empty.
 */
namespace GartaTra.UI.NavigationToolbars;

public class BackNavigationToolbar : NavigationToolbarBaseEltenor
{
    #region Constructors

    public BackNavigationToolbar()
    {
        Initialize();
    }

    #endregion

    protected override void Initialize()
    {
        HeightRequest = 52;
        Padding = new Thickness(16, 0);

        ColumnDefinitions.Add(new ColumnDefinition { Width = 56 });
        ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            
        BackButton = GetBackButton;
        this.Add(BackButton, 0, 0);
    }
}
