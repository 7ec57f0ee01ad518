/*
 * Builds, in code, the visual for one bound item: a grid with a radio button on the left and a
 * right-aligned amount label. Checking or unchecking the button runs a command on the element
 * named "pawn", passing that element's binding context. Styles and colors come from
 * FindStaticResource, which searches this control's ancestors and then the application resources.
 */
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using GartaTra.UI.Labels;

namespace GartaTra.QuasaNex.Views.Pawns;

public partial class PawnItemTemplate : Grid
{
    /// <summary>
    /// Each call builds a new grid with its own name scope. Bindings without a Source resolve
    /// against the item later set as the grid's binding context.
    /// </summary>
    internal object LoadDataTemplate()
    {
        var grid = new Grid();
        var nameScope = new Microsoft.Maui.Controls.Internals.NameScope();
        Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(grid, nameScope);
        // The radio button stays in column 0, which takes the remaining width. The label is placed
        // in the auto-sized column 1.
        grid.ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { 
         Width = GridLength.Star}, new ColumnDefinition {
         Width = GridLength.Auto} };
        grid.SetBinding(Grid.IsVisibleProperty, new Binding { 
            Path = "IsVisible"
        });
        grid.RowDefinitions = new RowDefinitionCollection { new RowDefinition {
         Height = GridLength.Auto}, new RowDefinition {
         Height = GridLength.Auto} };
        var label = new LabelEltenor();
        label.SetValue(Grid.ColumnProperty, 1);
        label.SetValue(HorizontalOptionsProperty, LayoutOptions.End);
        var radioButton = new RadioButton
        {
            BackgroundColor = Colors.Transparent,
            FontFamily = "RobotoMedium",
            FontSize = 14d
        };
        // A numeric Name is shown with no decimals (3.7 gives "4"); a string Name is shown
        // unchanged.
        radioButton.SetBinding(RadioButton.ContentProperty, new Binding {
            StringFormat = "Pagar {0:F0}",
            Path = "Name"
        });
        // Buttons sharing a Folio are mutually exclusive. Buttons with different Folios can be
        // checked together.
        radioButton.SetBinding(RadioButton.GroupNameProperty, new Binding {
            Path = "Folio"
        });
        radioButton.SetBinding(RadioButton.IsCheckedProperty, new Binding {
            Path = "IsChecked"
        });
        // A missing key yields null here, and a resource of another type makes the cast throw.
        radioButton.Style = (Style)FindStaticResource("SquareRadioButtonStyle");
        radioButton.TextColor = (Color)FindStaticResource("SecondaryHue");
        radioButton.SetBinding(RadioButton.ValueProperty, new Binding {
            Path = "."
        });
        // The lookup uses this control's name scope, not the new grid's.
        var pawn = FindByName("pawn");
        var checkedChangedBehavior = new EventToCommandBehavior();
        checkedChangedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding {
            Source = pawn,
            Path = "AddRemoveOperationCommand"
        });
        checkedChangedBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding {
            Source = pawn,
            Path = "BindingContext"
        });
        // CheckedChanged fires on both checking and unchecking, so the command runs in both cases.
        checkedChangedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "CheckedChanged");
        radioButton.Behaviors.Add(checkedChangedBehavior);
        grid.Children.Add(radioButton);
        label.Style = (Style)FindStaticResource("StandarHueMediumLabelStyle");
        label.SetBinding(Label.TextProperty, new Binding { 
            StringFormat = "{0:C2}", 
            Path = "Amount"
        });
        label.VerticalOptions = LayoutOptions.Center;
        var checkedTrigger = new DataTrigger(typeof(LabelEltenor));
        checkedTrigger.Binding = new Binding { 
            Path = "IsChecked"
        };
        // The text color reverts once IsChecked is no longer true.
        checkedTrigger.Value = "True";
        checkedTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty,
         Value = FindStaticResource("InfoMedium") });
        label.Triggers.Add(checkedTrigger);
        grid.Children.Add(label);
        return grid;
    }

    /// <summary>
    /// Returns the nearest ancestor's resource, falling back to application resources and then to
    /// null.
    /// </summary>
    private object FindStaticResource(string key)
    {
        for (Element element = this; element != null; element = element.Parent)
        {
            if (element is VisualElement visualElement && visualElement.Resources.TryGetValue(key, out var value))
                return value;
        }

        var application = Application.Current;
        if (application != null && application.Resources.TryGetValue(key, out var applicationValue))
            return applicationValue;

        return null;
    }
}
