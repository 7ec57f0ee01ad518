/*
 * Code-behind that backs a XAML-defined resource dictionary.
 */
using GartaTra.UI.AppConstants;
using GartaTra.UI.Entries;
using System.Runtime.CompilerServices;

namespace GartaTra.UI.Resources.Styles
{
    public partial class EntryStyles : ResourceDictionary
    {
        /// <summary>
        /// Loads the resources declared in the paired XAML markup.
        /// </summary>
        public EntryStyles() => InitializeComponent();
    }
}
