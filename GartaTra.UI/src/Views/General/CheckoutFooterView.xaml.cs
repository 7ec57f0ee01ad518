/*
 * Footer control, built on Border, that holds a total amount, a checkout command, a button title
 * and a page flag as bindable properties, so XAML markup can set or bind them. The CLR properties
 * only read and write the stored values through GetValue and SetValue, and the constructor loads
 * the paired XAML layout.
 */
using System.Windows.Input;
using GartaTra.UI.Resources.Strings;

namespace GartaTra.UI.Views.General;

public partial class CheckoutFooterView : Border
{
    /// <summary>
    /// No default value is given, so Total reads as decimal zero until it is set or bound.
    /// </summary>
    public static readonly BindableProperty TotalProperty =
        BindableProperty.Create(
            nameof(Total),
            typeof(decimal),
            typeof(CheckoutFooterView));

    public static readonly BindableProperty CommandCheckoutProperty =
        BindableProperty.Create(
            nameof(CommandCheckout),
            typeof(ICommand),
            typeof(CheckoutFooterView));

    public static readonly BindableProperty TitleButtonCheckoutProperty =
        BindableProperty.Create(
            nameof(TitleButtonCheckout),
            typeof(string),
            typeof(CheckoutFooterView));

    /// <summary>
    /// Unlike the other three properties, IsPage reads as true when nothing sets it.
    /// </summary>
    public static readonly BindableProperty IsPageProperty =
        BindableProperty.Create(
            nameof(IsPage),
            typeof(bool),
            typeof(CheckoutFooterView),
            defaultValue: true);

    public decimal Total
    {
        // The unboxing cast holds because the property was registered with typeof(decimal).
        get => (decimal)GetValue(TotalProperty);
        set => SetValue(TotalProperty, value);
    }

    public ICommand CommandCheckout
    {
        get => (ICommand)GetValue(CommandCheckoutProperty);
        set => SetValue(CommandCheckoutProperty, value);
    }

    public string TitleButtonCheckout
    {
        get => (string)GetValue(TitleButtonCheckoutProperty);
        set => SetValue(TitleButtonCheckoutProperty, value);
    }

    public bool IsPage
    {
        get => (bool)GetValue(IsPageProperty);
        set => SetValue(IsPageProperty, value);
    }

    public CheckoutFooterView()
    {
        // Loads the child elements declared in the paired XAML markup.
        InitializeComponent();
    }
}
