/*
 * A bottom sheet asking whether to leave a simulation, offering an image, two button texts and two
 * commands, all bindable so a caller can fill them from XAML or from code. Each property is a
 * plain bindable property with no default value and no change callback. The XAML layout created by
 * InitializeComponent reads them. Nothing in this class acts on a value when it is set.
 */
using System.Windows.Input;
using GartaTra.UI.Popups;

namespace GartaTra.QuasaNex.Views.Simulator.Modals;

/// <summary>
/// Asked when a user leaves a simulation: a picture and two choices. The primary button runs
/// PrimaryCommand, the secondary one CloseCommand; each caller closes the sheet itself.
/// </summary>
public partial class ExitSimulatorModal : BottomSheetBaseEltenor
{
    /// <summary>
    /// With no default, an image that is never set stays null.
    /// </summary>
    public static readonly BindableProperty SourceProperty =
        BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(ExitSimulatorModal));

    public ImageSource Source
    {
        get => (ImageSource)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }

    /// <summary>
    /// Unset button texts stay null, which leaves the buttons without a caption.
    /// </summary>
    public static readonly BindableProperty PrimaryButtonTextProperty =
        BindableProperty.Create(nameof(PrimaryButtonText), typeof(string), typeof(ExitSimulatorModal));

    public string PrimaryButtonText
    {
        get => (string)GetValue(PrimaryButtonTextProperty);
        set => SetValue(PrimaryButtonTextProperty, value);
    }

    public static readonly BindableProperty SecondaryButtonTextProperty =
        BindableProperty.Create(nameof(SecondaryButtonText), typeof(string), typeof(ExitSimulatorModal));

    public string SecondaryButtonText
    {
        get => (string)GetValue(SecondaryButtonTextProperty);
        set => SetValue(SecondaryButtonTextProperty, value);
    }

    public static readonly BindableProperty PrimaryCommandProperty =
        BindableProperty.Create(nameof(PrimaryCommand), typeof(ICommand), typeof(ExitSimulatorModal));

    public ICommand PrimaryCommand
    {
        get => (ICommand)GetValue(PrimaryCommandProperty);
        set => SetValue(PrimaryCommandProperty, value);
    }

    /// <summary>
    /// The secondary button's command; this class adds no closing behaviour of its own.
    /// </summary>
    public static readonly BindableProperty CloseCommandProperty =
        BindableProperty.Create(nameof(CloseCommand), typeof(ICommand), typeof(ExitSimulatorModal));

    public ICommand CloseCommand
    {
        get => (ICommand)GetValue(CloseCommandProperty);
        set => SetValue(CloseCommandProperty, value);
    }

    /// <summary>
    /// InitializeComponent builds the XAML layout, whose bindings read the properties above.
    /// </summary>
    public ExitSimulatorModal()
    {
        InitializeComponent();
    }
}
