/*
 * Reminder bottom sheet whose texts come from remote config, loaded at construction and applied
 * only when all four are present; the DontShowAgain flag is saved to preferences on each change,
 * and the close handler calls Close.
 */
using Microsoft.Maui.Graphics;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Modals;
using GartaTra.UI.Extensions;
using GartaTra.UI.Popups;
using Newtonsoft.Json;

namespace GartaTra.QuasaNex.Views.Simulator.Modals;

public partial class SimulatorRemindModal : BottomSheetBaseEltenor
{
    /// <summary>
    /// Two-way by default so a bound control can write the choice back; starts false.
    /// </summary>
    public static readonly BindableProperty DontShowAgainProperty = BindableProperty.Create(
        nameof(DontShowAgain),
        typeof(bool),
        typeof(SimulatorRemindModal),
        false,
        BindingMode.TwoWay);
    
    public bool DontShowAgain
    {
        get => (bool)GetValue(DontShowAgainProperty);
        set => SetValue(DontShowAgainProperty, value);
    }
    
    public SimulatorRemindModal()
    {
        InitializeComponent();
        // Not awaited: the constructor returns before config arrives, so the default texts show
        // until then.
        SettingFirebaseRemoteConfig();
    }

    protected override async Task SettingFirebaseRemoteConfig()
    {
        var settingsRemoteConfig = await BasePopup.GetSettingsRemoteConfig<SimulatorViewsRemoteConfig>();

        if (settingsRemoteConfig is { RemindModal: not null })
        {
            var remindModal = settingsRemoteConfig.RemindModal;

            // If any text is null none are applied, so remote and default texts never mix.
            if (remindModal is { Button: not null, Content: not null, Title: not null, DontShowText: not null })
            {
                _title.SetRemoteConfig(settingsRemoteConfig.RemindModal.Title, true);
                _content.SetRemoteConfig(settingsRemoteConfig.RemindModal.Content, true);
                _checkBox.SetRemoteConfig(settingsRemoteConfig.RemindModal.DontShowText);
                _button.SetRemoteConfig(settingsRemoteConfig.RemindModal.Button);
            }
        }
    }
    
    protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
        
        if (propertyName == DontShowAgainProperty.PropertyName)
        {
            // Stores the current value on every change, including a reset to false.
            Preferences.Set("DontShowModalInfoSimulator", DontShowAgain);
        }
    }
    
    private void CloseButtonClick(object sender, EventArgs e)
    {
        Close();
    }
}
