/*
 * A reusable card, built on a MAUI Border, that shows a title and a subtitle and carries a command
 * with its parameter. Each value sits in a bindable property, so a page can bind it from its data.
 * The CLR properties only read and write those stores through GetValue and SetValue.
 */
using System.Windows.Input;

namespace GartaTra.UI.ItemTemplates;

public partial class BancanetAppCardItemTemplate : Border
{
    #region Bindable Properties
    /// <summary>
    /// One-way binding lets source changes reach the card but never writes edits back to the
    /// source; the default value is null.
    /// </summary>
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(
        nameof(Title),
        typeof(string),
        typeof(BancanetAppCardItemTemplate),
        default(string),
        BindingMode.OneWay);
    public static readonly BindableProperty SubtitleProperty = BindableProperty.Create(
        nameof(Subtitle),
        typeof(string),
        typeof(BancanetAppCardItemTemplate),
        default(string),
        BindingMode.OneWay);
    /// <summary>
    /// Comando que se ejecutara al pulsar "Ver pasos"
    /// </summary>
    public static readonly BindableProperty SeeStepsCommandProperty = BindableProperty.Create(
        nameof(SeeStepsCommand),
        typeof(ICommand),
        typeof(BancanetAppCardItemTemplate),
        default,
        BindingMode.OneWay);
    /// <summary>
    /// Typed as object so any value can go to the command; it stays null until bound or set.
    /// </summary>
    public static readonly BindableProperty SeeStepsCommandParameterProperty = BindableProperty.Create(
        nameof(SeeStepsCommandParameter),
        typeof(object),
        typeof(BancanetAppCardItemTemplate),
        default,
        BindingMode.OneWay);
    #endregion

    #region Properties Region
    public string Title
    {
        // The cast yields null while the property is unset, since the default is null.
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }
    public string Subtitle
    {
        get => (string)GetValue(SubtitleProperty);
        set => SetValue(SubtitleProperty, value);
    }
    /// <summary>
    /// Comando que se ejecutara al pulsar "Ver pasos"
    /// </summary>
    public ICommand SeeStepsCommand
    {
        get => (ICommand)GetValue(SeeStepsCommandProperty);
        set => SetValue(SeeStepsCommandProperty, value);
    }
    /// <summary>
    /// Maneja parametro de ICommand de SeeStepsCommand
    /// </summary>
    public object SeeStepsCommandParameter
    {
        // No cast is needed because the stored type is already object.
        get => GetValue(SeeStepsCommandParameterProperty);
        set => SetValue(SeeStepsCommandParameterProperty, value);
    }
    #endregion

    public BancanetAppCardItemTemplate()
    {
        // Builds the child elements from the markup declared for this class; it must run before
        // the card is shown.
        InitializeComponent();
    }
}
