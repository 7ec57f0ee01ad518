/*
 * A list-item view whose inner radio button takes its group name from a bindable property and
 * whose name entry appears only when the radio is checked and the amount switch is on. A bindable
 * command runs with the item's binding context when the help element is tapped. Errors are sent to
 * crash reporting and debug output instead of being thrown.
 */
using Microsoft.Maui.Controls;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using System.Diagnostics;
using System.Windows.Input;

namespace GartaTra.UI.ItemTemplates;

public partial class OperationItemTemplate : StackLayout
{
    /// <summary>
    /// Each change runs OnGroupNameChanged, which copies the value to the inner radio button so
    /// items sharing a name form one exclusive group.
    /// </summary>
    public static readonly BindableProperty GroupNameProperty =
        BindableProperty.Create(
            nameof(GroupName),
            typeof(string),
            typeof(OperationItemTemplate),
            propertyChanged: OnGroupNameChanged);


    public string GroupName
    {
        get => (string)GetValue(GroupNameProperty);
        set => SetValue(GroupNameProperty, value);
    }

    private static void OnGroupNameChanged(BindableObject bindable, object oldValue, object newValue)
    {
        try
        {
            // A failed cast or assignment is caught below rather than thrown out of the binding
            // update.
            var control = (OperationItemTemplate)bindable;
            var groupName = (string)newValue;
            control.ApplyGroupName(groupName);
        }
        catch (Exception e)
        {
            //Log Error
            DependencyService.Get<IFirebaseCrashReporting>()?.Report(e);
            Debug.WriteLine(e);
        }
    }

    private void ApplyGroupName(string value)
    {
        radio.GroupName = value;
    }

    public OperationItemTemplate()
    {
        InitializeComponent();
        // Starts hidden; radio_CheckedChanged is what can show it.
        nameEntry.IsVisible = false;
    }

    private void OnAmountTextChanged(object sender, TextChangedEventArgs e)
    {
        Entry entry = (Entry)sender;
        try
        {
            // Removing itself means this handler runs at most once per subscription on that entry.
            entry.TextChanged -= OnAmountTextChanged;
        }
        catch (Exception ex)
        {
            //Log Error
            DependencyService.Get<IFirebaseCrashReporting>()?.Report(ex);
            Debug.WriteLine("Error Amount paid changed: " + ex.Message);
        }
    }

    private void radio_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        this.nameEntry.IsVisible = radio.IsChecked && this.switchIsAmount.IsToggled;
    }

    private void OpenNonExposureCertificateHelp_Tapped(object sender, EventArgs args)
    {
        // Passing the BindingContext tells the command which item was tapped; nothing happens when
        // no command is bound.
        SelectedCommand?.Execute(this.BindingContext);
    }

    public static readonly BindableProperty SelectedCommandProperty =
        BindableProperty.Create(
            nameof(SelectedCommand),
            typeof(ICommand),
            typeof(OperationItemTemplate),
            null,
            BindingMode.OneWay);

    public ICommand SelectedCommand
    {
        get { return (ICommand)GetValue(SelectedCommandProperty); }
        set { SetValue(SelectedCommandProperty, value); }
    }
}
