// Stands in for CommunityToolkit.Maui.Views.Expander: a header that is always shown and a body
// shown only while IsExpanded. A tap on the header toggles IsExpanded and runs Command; every
// change of IsExpanded raises ExpandedChanged. It draws nothing itself.
using System.Windows.Input;
using CommunityToolkit.Maui.Core;

namespace CommunityToolkit.Maui.Views;

[ContentProperty(nameof(Content))]
public class Expander : ContentView
{
    public static readonly BindableProperty HeaderProperty = BindableProperty.Create(
        nameof(Header), typeof(View), typeof(Expander), propertyChanged: OnHeaderChanged);

    public static new readonly BindableProperty ContentProperty = BindableProperty.Create(
        nameof(Content), typeof(View), typeof(Expander), propertyChanged: OnBodyChanged);

    public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(
        nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay, propertyChanged: OnIsExpandedChanged);

    public static readonly BindableProperty CommandProperty = BindableProperty.Create(
        nameof(Command), typeof(ICommand), typeof(Expander));

    public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
        nameof(CommandParameter), typeof(object), typeof(Expander));

    readonly VerticalStackLayout layout = new() { Spacing = 0 };
    readonly TapGestureRecognizer headerTap = new();

    public Expander()
    {
        headerTap.Command = new Command(Toggle);
        base.Content = layout;
    }

    public event EventHandler<ExpandedChangedEventArgs> ExpandedChanged;

    public View Header
    {
        get => (View)GetValue(HeaderProperty);
        set => SetValue(HeaderProperty, value);
    }

    public new View Content
    {
        get => (View)GetValue(ContentProperty);
        set => SetValue(ContentProperty, value);
    }

    public bool IsExpanded
    {
        get => (bool)GetValue(IsExpandedProperty);
        set => SetValue(IsExpandedProperty, value);
    }

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    void Toggle()
    {
        IsExpanded = !IsExpanded;
        if (Command?.CanExecute(CommandParameter) == true)
            Command.Execute(CommandParameter);
    }

    static void OnHeaderChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var expander = (Expander)bindable;
        if (oldValue is View oldHeader)
        {
            oldHeader.GestureRecognizers.Remove(expander.headerTap);
            expander.layout.Remove(oldHeader);
        }
        if (newValue is View header)
        {
            header.GestureRecognizers.Add(expander.headerTap);
            expander.layout.Insert(0, header);
        }
    }

    static void OnBodyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var expander = (Expander)bindable;
        if (oldValue is View oldBody)
            expander.layout.Remove(oldBody);
        if (newValue is View body)
        {
            body.IsVisible = expander.IsExpanded;
            expander.layout.Add(body);
        }
    }

    static void OnIsExpandedChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var expander = (Expander)bindable;
        var isExpanded = (bool)newValue;
        if (expander.Content is not null)
            expander.Content.IsVisible = isExpanded;
        expander.ExpandedChanged?.Invoke(expander, new ExpandedChangedEventArgs(isExpanded));
    }
}
