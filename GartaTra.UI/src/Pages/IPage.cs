/*
 * Page contract made of two settable views: a navigation toolbar and a body.
 */
using Microsoft.Maui.Controls;

namespace GartaTra.UI.Pages
{
    public interface IPage
    {
        View NavigationToolbar { get; set; }
        View Body { get; set; }
    }
}
