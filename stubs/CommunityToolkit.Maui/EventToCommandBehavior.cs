// Stands in for CommunityToolkit.Maui.Behaviors.EventToCommandBehavior: when the named event of the
// element it is attached to fires, it runs Command with CommandParameter, or else with the event
// args passed through EventArgsConverter. It takes the element's BindingContext, so XAML bindings
// on it resolve against the page's view model.
using System.Globalization;
using System.Reflection;
using System.Windows.Input;

namespace CommunityToolkit.Maui.Behaviors;

public class EventToCommandBehavior : Behavior<VisualElement>
{
    public static readonly BindableProperty EventNameProperty = BindableProperty.Create(
        nameof(EventName), typeof(string), typeof(EventToCommandBehavior));

    public static readonly BindableProperty CommandProperty = BindableProperty.Create(
        nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

    public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
        nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

    public static readonly BindableProperty EventArgsConverterProperty = BindableProperty.Create(
        nameof(EventArgsConverter), typeof(IValueConverter), typeof(EventToCommandBehavior));

    static readonly MethodInfo OnEventMethod = typeof(EventToCommandBehavior).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance);

    VisualElement element;
    EventInfo eventInfo;
    Delegate handler;

    public string EventName
    {
        get => (string)GetValue(EventNameProperty);
        set => SetValue(EventNameProperty, value);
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

    public IValueConverter EventArgsConverter
    {
        get => (IValueConverter)GetValue(EventArgsConverterProperty);
        set => SetValue(EventArgsConverterProperty, value);
    }

    protected override void OnAttachedTo(VisualElement bindable)
    {
        base.OnAttachedTo(bindable);
        element = bindable;
        BindingContext = bindable.BindingContext;
        bindable.BindingContextChanged += OnElementBindingContextChanged;
        Subscribe();
    }

    protected override void OnDetachingFrom(VisualElement bindable)
    {
        Unsubscribe();
        bindable.BindingContextChanged -= OnElementBindingContextChanged;
        element = null;
        base.OnDetachingFrom(bindable);
    }

    protected override void OnPropertyChanged(string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
        if (propertyName == nameof(EventName) && element is not null)
        {
            Unsubscribe();
            Subscribe();
        }
    }

    void OnElementBindingContextChanged(object sender, EventArgs e) => BindingContext = element.BindingContext;

    void Subscribe()
    {
        if (string.IsNullOrEmpty(EventName))
            return;
        eventInfo = element.GetType().GetRuntimeEvent(EventName)
            ?? throw new ArgumentException($"{element.GetType().Name} has no event named {EventName}.");
        handler = OnEventMethod.CreateDelegate(eventInfo.EventHandlerType, this);
        eventInfo.AddEventHandler(element, handler);
    }

    void Unsubscribe()
    {
        if (handler is not null)
            eventInfo.RemoveEventHandler(element, handler);
        eventInfo = null;
        handler = null;
    }

    void OnEvent(object sender, EventArgs eventArgs)
    {
        var parameter = CommandParameter
            ?? EventArgsConverter?.Convert(eventArgs, typeof(object), null, CultureInfo.CurrentUICulture);
        if (Command?.CanExecute(parameter) == true)
            Command.Execute(parameter);
    }
}
