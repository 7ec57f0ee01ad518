/*
 * Shows a dashboard panel with a simulator part and an information part, both configured from a
 * remote-config object and wired to two commands supplied through bindings. Setting any of the
 * three bindable properties goes through OnPropertyChanged, which pushes the new value into child
 * elements declared in the XAML. The config sets label text, visibility and the information
 * frame's command parameter. Each command is copied straight onto its frame.
 */
using GartaTra.Domain.Models.Firebase.RemoteConfig.Pages;
using System.Windows.Input;
using GartaTra.UI.Extensions;

namespace GartaTra.UI.Views.Dashboard;

public partial class InfAndSimulatorView : ContentView
{
    public static readonly BindableProperty SimulatorTouchCommandProperty = BindableProperty.Create(
        nameof(SimulatorTouchCommand), typeof(ICommand), typeof(InfAndSimulatorView), null, BindingMode.OneWay);

    public ICommand SimulatorTouchCommand
    {
        get => (ICommand)GetValue(SimulatorTouchCommandProperty);
        set => SetValue(SimulatorTouchCommandProperty, value);
    }

    public static readonly BindableProperty InformationTouchCommandProperty = BindableProperty.Create(
        nameof(InformationTouchCommand), typeof(ICommand), typeof(InfAndSimulatorView), null, BindingMode.OneWay);

    public ICommand InformationTouchCommand
    {
        get => (ICommand)GetValue(InformationTouchCommandProperty);
        set => SetValue(InformationTouchCommandProperty, value);
    }


    public static readonly BindableProperty RemoteConfigProperty = BindableProperty.Create(
        nameof(RemoteConfig), typeof(InfAndSimulator), typeof(InfAndSimulatorView), null, BindingMode.Default);

    public InfAndSimulator RemoteConfig
    {
        get => (InfAndSimulator)GetValue(RemoteConfigProperty);
        set => SetValue(RemoteConfigProperty, value);
    }


    public InfAndSimulatorView()
	{
		InitializeComponent();
    }

    protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        // A null RemoteConfig leaves both panels as they were. A non-null config reads both of its
        // sections, so each section must itself be non-null.
        if (propertyName.Equals(RemoteConfigProperty.PropertyName) && RemoteConfig is not null)
        {
            SetConfigurationSimulator(RemoteConfig.SimulatorSection);
            SetConfigurationInformation(RemoteConfig.InformationSection);
            return;
        }

        // The commands are assigned in code rather than bound in XAML, so each new value of either
        // property replaces the command on its frame.
        if (propertyName.Equals(nameof(InformationTouchCommand)))
        {
            _informationFrame.Command = InformationTouchCommand;
            return;
        }

        if (propertyName.Equals(nameof(SimulatorTouchCommand)))
        {
            _simulatorFrame.Command = SimulatorTouchCommand;
            return;
        }
    }

    private void SetConfigurationSimulator(SimulatorSection simulatorSection)
    {
        _labelSimulator.SetRemoteConfig(simulatorSection.SimulatorMessage, true);

        // When ShowSimulator is false, the whole simulator frame is hidden, including its label
        // and its command target.
        _simulatorFrame.IsVisible = simulatorSection.ShowSimulator;

    }

    private void SetConfigurationInformation(InformationSection informationSection)
    {
        _labelInformation.SetRemoteConfig(informationSection.InformationMessage, true);
        // The section's Url becomes the frame's command parameter, which sits next to the command
        // assigned in OnPropertyChanged.
        _informationFrame.CommandParameter = informationSection.Url;

        _informationFrame.IsVisible = informationSection.ShowRedirectPage;

    }
}
