/*
 * Toolbar contract with three groups. A back action and a ShoppingBang action each carry a
 * command, a command parameter, a color and an icon string. The ShoppingBang action also carries
 * text. The title comes with its own color.
 */
using System.Windows.Input;
using Microsoft.Maui.Graphics;

namespace GartaTra.UI.NavigationToolbars
{
    public interface INavigationToolbar
    {
        ICommand ShoppingBangCommand { get; set; }
        object ShoppingBangCommandParameter { get; set; }
        string ShoppingBangText { get; set; }
        string ShoppingBangIcon { get; set; }
        Color ShoppingBangColor { get; set; }

        ICommand BackCommand { get; set; }
        object BackCommandParameter { get; set; }
        Color BackColor { get; set; }
        string BackIcon { get; set; }

        string Title { get; set; }
        Color TitleColor { get; set; }
    }
}
