/*
 * Grid content whose close button dismisses the topmost Mopups popup, animated, on the main
 * thread; it also exposes a two-way bindable Email string.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Mopups.Services;
using GartaTra.QuasaNex.ViewModels.Profile.Modals;


namespace GartaTra.QuasaNex.Views.Profile.Modals.Views
{
    public partial class SuccessChangedPassword : Grid
    {
        public static readonly BindableProperty EmailProperty =
            BindableProperty.Create(nameof(Email), typeof(string), typeof(SuccessChangedPassword), null, BindingMode.TwoWay);

        public string Email
        {
            get => (string)GetValue(EmailProperty);
            set => SetValue(EmailProperty, value);
        }

        public SuccessChangedPassword()
        {
            InitializeComponent();

            // btClose exists only once InitializeComponent has loaded the XAML, so the command is
            // assigned after it.
            btClose.Command = new Command(GoHome);
        }

        void GoHome()
        {
            // This call does not wait for it, so GoHome returns before the popup has closed.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await MopupService.Instance.PopAsync(true);
            });
        }
    }
}
