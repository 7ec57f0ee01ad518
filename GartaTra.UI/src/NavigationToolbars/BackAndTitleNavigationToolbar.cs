/*
 * Builds a 52-high toolbar with a back button in a fixed 56-wide left column and a title in the
 * star column. An empty right column of the same 56 width keeps the title column centred.
 */
using GartaTra.UI.Labels;

namespace GartaTra.UI.NavigationToolbars;

public class BackAndTitleNavigationToolbar : NavigationToolbarBaseEltenor
{
    #region Constructors

    public BackAndTitleNavigationToolbar()
    {
        Initialize();
    }

    #endregion

    protected override void Initialize()
    {
        HeightRequest = 52;
        Padding = new Thickness(16, 0);

        ColumnDefinitions.Add(new ColumnDefinition { Width = 56 });
        ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        ColumnDefinitions.Add(new ColumnDefinition { Width = 56 });
            
        BackButton = GetBackButton;
        this.Add(BackButton, 0, 0);

        TitleLabel = GetTitleLabel;
        this.Add(TitleLabel, 1, 0);
    }
}
