/*
 * Builds a toolbar with a centred title and a close control in the right column. The control
 * reuses the base back button with its own icon glyph. The two 56-wide side columns keep the title
 * centred.
 */
namespace GartaTra.UI.NavigationToolbars
{
    public class TitleAndCloseNavigationToolbar : NavigationToolbarBaseEltenor
    {
        public TitleAndCloseNavigationToolbar()
        {
            Initialize();
        }

        protected override void Initialize()
        {
            HeightRequest = 52;
            Padding = new Thickness(16, 0);
            ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = 56
            });
            ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = GridLength.Star
            });
            ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = 56
            });


            TitleLabel = GetTitleLabel;
            this.Add(TitleLabel, 1, 0);

            BackButton = GetBackButton;
            BackIcon = "\uE92D";
            // Aligns the icon to the end of the right column, placing it against the toolbar's
            // right padding.
            BackButton.IconHorizontalOptions = LayoutOptions.End;

            this.Add(BackButton, 2, 0);
        }
    }
}
