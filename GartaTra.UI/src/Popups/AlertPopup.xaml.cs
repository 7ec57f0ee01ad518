/*
 * Shows a bottom-sheet alert with an icon, title and message. One constructor picks the glyph and
 * theme colour from a success flag; the other takes the icon, colour, formatted message and
 * alignment from the caller.
 */
namespace GartaTra.UI.Popups;

public partial class AlertPopup : BottomSheetBaseEltenor
{
	public AlertPopup(bool success, string title, string message)
	{
		InitializeComponent();

        icon.Text = success ? "\uE91F" : "\uE953";
        var colorType = success ? "SuccessMedium" : "ErrorMedium";
        // Both keys must exist in the application resources as Color values, or the lookup or cast
        // fails.
        icon.TextColor = (Color)Application.Current.Resources[colorType];

        titleLabel.Text = title;
        messageLabel.Text = message;
    }

	public AlertPopup(string iconType, Color colorIcon, string title, FormattedString message, TextAlignment textAlignment = TextAlignment.Start)
	{
		InitializeComponent();

        icon.Text = iconType;
        icon.TextColor = colorIcon;

        titleLabel.Text = title;

        messageLabel.FormattedText = message;
        messageLabel.HorizontalTextAlignment = textAlignment;
    }
}
