/*
 * A Grid that holds a bindable list of shell items and a bindable current item, and passes item
 * clicks on as one ItemSelected event. Neither property has a change callback, so setting one only
 * stores the value.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace GartaTra.UI.Pages.ShellContainers
{
    public class TabBarContainerBaseEltenor : Grid
    {
        public event EventHandler ItemSelected;

        /// <summary>
        /// No default value is given, so ShellItems reads null until it is set or bound.
        /// </summary>
        public static readonly BindableProperty ShellItemsProperty = BindableProperty.Create(
            nameof(ShellItems),
            typeof(IEnumerable<BaseShellItem>),
            typeof(TabBarContainerBaseEltenor));

        public virtual IEnumerable<BaseShellItem> ShellItems
        {
            get => (IEnumerable<BaseShellItem>)GetValue(ShellItemsProperty);
            set => SetValue(ShellItemsProperty, value);
        }

        public static readonly BindableProperty CurrentShellItemProperty = BindableProperty.Create(
            nameof(CurrentShellItem),
            typeof(BaseShellItem),
            typeof(TabBarContainerBaseEltenor));

        public virtual BaseShellItem CurrentShellItem
        {
            get => (BaseShellItem)GetValue(CurrentShellItemProperty);
            set => SetValue(CurrentShellItemProperty, value);
        }

        /// <summary>
        /// Passes the original sender and args on unchanged, and does nothing when no handler is
        /// attached.
        /// </summary>
        protected void ItemClicked(object sender, EventArgs e)
        {
            ItemSelected?.Invoke(sender, e);
        }
    }
}
