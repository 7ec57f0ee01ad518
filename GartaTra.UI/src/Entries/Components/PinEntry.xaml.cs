/*
 * Assembles a PIN from five text entries and exposes it as a two-way bindable string. Each entry's
 * TextChanged handler waits briefly and then moves focus. It goes forward when its entry has text
 * and back to the previous entry when it is emptied. It then rebuilds PinText by joining all five
 * entries in order. The handlers share no state beyond the entries and PinText.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;

namespace GartaTra.UI.Entries.Components
{
    public partial class PinEntry : ContentView
    {
        /// <summary>
        /// Two-way by default, so a bound model both receives the assembled PIN and can set it;
        /// starts as an empty string.
        /// </summary>
        public static readonly BindableProperty PinTextProperty = BindableProperty.Create(
            nameof(PinText),
            typeof(string),
            typeof(PinEntry),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);

        public string PinText
        {
            get => (string)GetValue(PinTextProperty);
            set => SetValue(PinTextProperty, value);
        }

        public PinEntry()
        {
            InitializeComponent();
            PinText = string.Empty;

            // The handlers are attached after InitializeComponent, which is what sets up the entry
            // fields they reference.
            formEntry1.TextChanged += Entry1_TextChanged;
            formEntry2.TextChanged += Entry2_TextChanged;
            formEntry3.TextChanged += Entry3_TextChanged;
            formEntry4.TextChanged += Entry4_TextChanged;
            formEntry5.TextChanged += Entry5_TextChanged;
        }

        private async void Entry1_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Focus and PinText are updated 100 ms after the change, reading each entry's Text as
            // it stands then rather than the event's values.
            await Task.Delay(100);
            // The first entry has no predecessor, so clearing it leaves focus where it is.
            if (formEntry1.Text.Length > 0)
            {
                formEntry2.Focus();
            }

            // Joins entries in order; for example entries "1", "2", "", "", "" give "12".
            PinText = $"{formEntry1.Text}{formEntry2.Text}{formEntry3.Text}{formEntry4.Text}{formEntry5.Text}";
        }

        private async void Entry2_TextChanged(object sender, TextChangedEventArgs e)
        {
            await Task.Delay(100);
            if (formEntry2.Text.Length > 0)
            {
                formEntry3.Focus();
            }
            else
            {
                // Emptying an entry steps focus back one, so repeated deletes walk backward
                // through the fields.
                formEntry1.Focus();
            }

            PinText = $"{formEntry1.Text}{formEntry2.Text}{formEntry3.Text}{formEntry4.Text}{formEntry5.Text}";
        }

        private async void Entry3_TextChanged(object sender, TextChangedEventArgs e)
        {
            await Task.Delay(100);
            if (formEntry3.Text.Length > 0)
            {
                formEntry4.Focus();
            }
            else
            {
                formEntry2.Focus();
            }

            PinText = $"{formEntry1.Text}{formEntry2.Text}{formEntry3.Text}{formEntry4.Text}{formEntry5.Text}";
        }

        private async void Entry4_TextChanged(object sender, TextChangedEventArgs e)
        {
            await Task.Delay(100);
            if (formEntry4.Text.Length > 0)
            {
                formEntry5.Focus();
            }
            else
            {
                formEntry3.Focus();
            }

            PinText = $"{formEntry1.Text}{formEntry2.Text}{formEntry3.Text}{formEntry4.Text}{formEntry5.Text}";
        }

        private async void Entry5_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The last entry waits 300 ms, and when filled it drops focus instead of moving on,
            // ending the forward chain.
            await Task.Delay(300);
            if (formEntry5.Text.Length > 0)
            {
                formEntry5.Unfocus();
            }
            else
            {
                formEntry4.Focus();
            }

            PinText = $"{formEntry1.Text}{formEntry2.Text}{formEntry3.Text}{formEntry4.Text}{formEntry5.Text}";
        }
    }
}
