/*
 * Shows a profile page bound to the injected view model. The page fills a notice and a questions
 * list from remote settings, which load in the background after construction.
 */
using GartaTra.Domain.Interfaces.ViewModels.Profile;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Pages;
using GartaTra.UI.Extensions;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Profile;

public partial class MyCardMontePage : PageRootEltenor
{
    public QuestionAndAnswer[]? Questions
    {
        get => (QuestionAndAnswer[]?)GetValue(QuestionsProperty);
        set => SetValue(QuestionsProperty, value);
    }

    /// <summary>
    /// Defaults to null, so anything bound to Questions shows nothing until the remote settings
    /// arrive.
    /// </summary>
    public static readonly BindableProperty QuestionsProperty = 
        BindableProperty.Create(nameof(Questions), typeof(QuestionAndAnswer[]), typeof(MyCardMontePage), null);

    public MyCardMontePage(IMyCardMontePageViewModel myCardMontePageViewModel)
    {
        InitializeComponent();

        BindingContext = myCardMontePageViewModel;

        // The constructor cannot await, so the page appears before the settings load.
        _ = SettingFirebaseRemoteConfig();
    }

    protected override async Task SettingFirebaseRemoteConfig()
    {
        var remoteConfig =  await GetSettingsRemoteConfig<MiTarjetaMonteScreenRemoteConfig>();
        if(remoteConfig is not null)
        {
            // The await may resume off the UI thread, so the control and property updates are
            // marshalled back to it.
            MainThread.BeginInvokeOnMainThread(() => {
                _notice.SetRemoteConfig(remoteConfig.Notice);
                Questions = remoteConfig.Questions;
            });
        }
    }

    protected override void OnSafeAreaChanged(Microsoft.Maui.Thickness safeArea)
    {
        base.OnSafeAreaChanged(safeArea);
        // Only the top and bottom insets are applied, and the horizontal padding stays zero.
        Padding = new Microsoft.Maui.Thickness(0, safeArea.Top, 0, safeArea.Bottom);

    }
}
