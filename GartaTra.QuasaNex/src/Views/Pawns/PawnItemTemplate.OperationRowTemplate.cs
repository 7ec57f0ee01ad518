/*
 * Builds, in code, the view for one operation row of a pawn item: a grid holding a radio button,
 * an amount label and a money entry, each bound to the row's binding context. The constructor
 * captures the root template's name scope and the root itself, which the two lookup helpers then
 * use. FindByName finds the element named "pawn", whose AddRemoveOperationCommand and
 * BindingContext become the command and parameter for both the radio button and the entry.
 * FindResource reads styles, colors and the converter from the root's resources, falling back to
 * the application's.
 */
#nullable disable
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using GartaTra.UI.Entries;
using GartaTra.UI.Labels;

namespace GartaTra.QuasaNex.Views.Pawns;

public partial class PawnItemTemplate : Grid
{
    private sealed partial class OperationRowTemplate
    {
        private readonly INameScope _scope23, _scope4, _scope0;
        /// <summary>
        /// Elements searched in order by FindResource before the application resources.
        /// </summary>
        private readonly object[] parentValues;

        /// <summary>
        /// Rows look their names up in the template's scope and their resources in the template.
        /// </summary>
        public OperationRowTemplate(PawnItemTemplate root)
        {
            _scope0 = NameScope.GetNameScope(root);
            parentValues = [root];
        }

        internal object LoadDataTemplate()
        {
            var grid = new Grid();
            NameScope.SetNameScope(grid, new NameScope());
            grid.ColumnDefinitions = new ColumnDefinitionCollection(new[] { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) });
            // The whole row shows or hides with the row item's IsVisible.
            grid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible"));
            grid.RowDefinitions = new RowDefinitionCollection(new[] { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) });

            object pawn = FindByName("pawn");

            var operationRadioButton = new RadioButton();
            operationRadioButton.BackgroundColor = Colors.Transparent;
            // The radio button's caption is Name, formatted through "Pagar {0:F0}".
            operationRadioButton.SetBinding(RadioButton.ContentProperty, new Binding("Name", stringFormat: "Pagar {0:F0}"));
            operationRadioButton.FontFamily = "RobotoMedium";
            operationRadioButton.FontSize = 14.0;
            // Binding GroupName to Folio groups radio buttons sharing a Folio, so checking one
            // unchecks the others in that group.
            operationRadioButton.SetBinding(RadioButton.GroupNameProperty, new Binding("Folio"));
            operationRadioButton.SetBinding(RadioButton.IsCheckedProperty, new Binding("IsChecked"));
            operationRadioButton.Style = (Style)FindResource("SquareRadioButtonStyle");
            operationRadioButton.TextColor = (Color)FindResource("SecondaryHue");
            // The radio button's Value is the row item itself.
            operationRadioButton.SetBinding(RadioButton.ValueProperty, new Binding("."));

            var checkedChangedBehavior = new EventToCommandBehavior();
            // Checking or unchecking runs the pawn's AddRemoveOperationCommand, passing the pawn's
            // binding context rather than this row's.
            checkedChangedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("AddRemoveOperationCommand", source: pawn));
            checkedChangedBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("BindingContext", source: pawn));
            checkedChangedBehavior.EventName = "CheckedChanged";
            operationRadioButton.Behaviors.Add(checkedChangedBehavior);
            grid.Children.Add(operationRadioButton);

            var amountLabel = new LabelEltenor();
            Grid.SetColumn(amountLabel, 1);
            amountLabel.HorizontalOptions = LayoutOptions.End;
            amountLabel.Style = (Style)FindResource("StandarHueMediumLabelStyle");
            amountLabel.SetBinding(Label.TextProperty, new Binding("Amount", stringFormat: "{0:C2}"));
            amountLabel.VerticalOptions = LayoutOptions.Center;

            // While the row's IsChecked matches "True", this trigger applies the setter below to
            // the label.
            var checkedTrigger = new DataTrigger(typeof(LabelEltenor))
            {
                Binding = new Binding("IsChecked"),
                Value = "True"
            };
            checkedTrigger.Setters.Add(new Setter
            {
                Property = Label.TextColorProperty,
                Value = FindResource("InfoMedium")
            });
            amountLabel.Triggers.Add(checkedTrigger);
            grid.Children.Add(amountLabel);

            // The entry reports value changes to the same pawn command and parameter as the radio
            // button.
            var amountEntry = new MoneyEntryEltenor();
            Grid.SetRow(amountEntry, 2);
            Grid.SetColumn(amountEntry, 0);
            Grid.SetColumnSpan(amountEntry, 2);
            amountEntry.SetBinding(MoneyEntryEltenor.ChangeValueCommandProperty, new Binding("AddRemoveOperationCommand", source: pawn));
            amountEntry.SetBinding(MoneyEntryEltenor.ChangeValueParameterProperty, new Binding("BindingContext", source: pawn));
            amountEntry.HelperColor = (Color)FindResource("SecondaryHue");
            amountEntry.SetValue(BaseEntryEltenor.HelperFontFamilyProperty, "Roboto");
            amountEntry.SetValue(BaseEntryEltenor.HelperFontSizeProperty, 12.0);
            // The entry is enabled and shown only while the row is checked.
            amountEntry.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsChecked"));
            amountEntry.SetBinding(MoneyEntryEltenor.IsValidAmountProperty, new Binding("IsValidAmmount"));
            amountEntry.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsChecked"));
            amountEntry.SetBinding(MoneyEntryEltenor.MaxAmountProperty, new Binding("MaxAmount"));
            // Amount passes through TextToDecimalConverter on its way between the row item and the
            // entry's text.
            amountEntry.SetBinding(BaseEntryEltenor.TextProperty, new Binding("Amount", converter: (IValueConverter)FindResource("TextToDecimalConverter")));
            grid.Children.Add(amountEntry);

            return grid;
        }

        private object FindByName(string name)
        {
            // Scopes are tried in this order, and the first one that knows the name wins; a null
            // scope is skipped through the null-conditional call.
            foreach (INameScope scope in new INameScope[] { _scope23, _scope4, _scope0 })
            {
                object element = scope?.FindByName(name);
                if (element != null)
                    return element;
            }
            // Reached when no scope has an element with that name.
            return null;
        }

        private object FindResource(string key)
        {
            // Each parent's own Resources is searched in array order; parents that are not
            // VisualElements are passed over.
            if (parentValues != null)
            {
                foreach (object parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources.TryGetValue(key, out object value))
                        return value;
                }
            }
            // Application-level resources are the fallback when no parent holds the key.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                return appValue;
            // Null goes back when no dictionary holds the key, so the callers' casts then yield
            // null.
            return null;
        }
    }
}
