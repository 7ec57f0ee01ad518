/*
 * Builds the item view for one pawn as a Grid that exposes two bindable commands for its selection
 * and its operations. The constructor installs a RadioButton style whose control template is built
 * in code by LoadDataTemplate. It also gives the operations layout an item template from
 * OperationRowTemplate, which is constructed with this control. Colors and styles are resolved by
 * FindResource. FindResource searches this control and its ancestors, then the application's
 * resources.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using GartaTra.UI.Labels;
using BindableObject = Microsoft.Maui.Controls.BindableObject;


namespace GartaTra.QuasaNex.Views.Pawns;

public partial class PawnItemTemplate : Grid
{
  /// <summary>
  /// Registered without a default value, so the command is null until a binding or setter supplies
  /// one.
  /// </summary>
  public static readonly BindableProperty SelectedCommandProperty =
    BindableProperty.Create(nameof(SelectedCommand), typeof(ICommand), typeof(PawnItemTemplate));

  /// <summary>
  /// Run with the pawn when its detail is asked for.
  /// </summary>
  public ICommand SelectedCommand
  {
    get => (ICommand) GetValue(SelectedCommandProperty);
    set => SetValue(SelectedCommandProperty, value);
  }

  public static readonly BindableProperty AddRemoveOperationCommandProperty =
    BindableProperty.Create(nameof(AddRemoveOperationCommand), typeof(ICommand), typeof(PawnItemTemplate));

  /// <summary>
  /// Run with the pawn each time one of its operations is ticked or its amount changes.
  /// </summary>
  public ICommand AddRemoveOperationCommand
  {
    get => (ICommand) GetValue(AddRemoveOperationCommandProperty);
    set => SetValue(AddRemoveOperationCommandProperty, value);
  }

  public PawnItemTemplate()
  {
    InitializeComponent();

    // The operation radios take the look built by LoadDataTemplate; each operation row is built
    // by OperationRowTemplate.LoadDataTemplate.
    Resources["SquareRadioButtonStyle"] = new Style(typeof(RadioButton))
    {
      Setters = { new Setter { Property = RadioButton.ControlTemplateProperty, Value = new ControlTemplate(LoadDataTemplate) } }
    };
    // Passes this instance to OperationRowTemplate, and a row is generated for each item in the
    // operations layout's items source.
    BindableLayout.SetItemTemplate(operations, new DataTemplate(new OperationRowTemplate(this).LoadDataTemplate));
  }

  /// <summary>
  /// Builds the radio's look as two columns: a fixed 30-unit icon column and a star content column,
  /// so a 200-unit-wide radio leaves 170 for the content. Resources are resolved each time this
  /// runs, not once in the constructor.
  /// </summary>
  private object LoadDataTemplate()
  {
    Grid grid = new Grid();
    grid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollection(
      new ColumnDefinition(new GridLength(30.0)),
      new ColumnDefinition(GridLength.Star)));

    LabelEltenor iconLabel = new LabelEltenor();
    iconLabel.SetValue(Grid.ColumnProperty, 0);
    iconLabel.SetValue(Label.FontFamilyProperty, "EltenorIconsFont");
    iconLabel.SetValue(Label.FontSizeProperty, 20.0);
    iconLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
    iconLabel.SetValue(VisualElement.TranslationYProperty, -1.0);
    iconLabel.SetValue(Label.TextProperty, "\uE99C");
    // The unchecked color; if PrimaryHue cannot be found, FindResource throws and the template
    // fails to build.
    iconLabel.TextColor = (Color) FindResource("PrimaryHue");
    // While the templated radio's IsChecked matches True, the glyph and color switch; once it
    // stops matching, the trigger restores the earlier values.
    iconLabel.Triggers.Add(new DataTrigger(typeof (LabelEltenor))
    {
      Binding = new Binding("IsChecked", source: RelativeBindingSource.TemplatedParent),
      Value = "True",
      Setters = {
        new Setter()
        {
          Property = Label.TextProperty,
          Value = "\uE99B"
        },
        new Setter()
        {
          Property = Label.TextColorProperty,
          Value = FindResource("InfoMedium")
        }
      }
    });
    grid.Children.Add(iconLabel);

    LabelEltenor contentLabel = new LabelEltenor();
    contentLabel.SetValue(Grid.ColumnProperty, 1);
    contentLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
    contentLabel.Style = (Style) FindResource("StandarHueMediumLabelStyle");
    contentLabel.SetValue(LabelEltenor.AutoFitProperty, true);
    contentLabel.SetValue(Label.MaxLinesProperty, 1);
    // Shows the radio's Content, so the text comes from whatever the row template assigns.
    contentLabel.SetBinding(Label.TextProperty, new Binding("Content", source: RelativeBindingSource.TemplatedParent));
    contentLabel.Triggers.Add(new DataTrigger(typeof (LabelEltenor))
    {
      Binding = new Binding("IsChecked", source: RelativeBindingSource.TemplatedParent),
      Value = "True",
      Setters = {
        new Setter()
        {
          Property = Label.TextColorProperty,
          Value = FindResource("InfoMedium")
        }
      }
    });
    grid.Children.Add(contentLabel);
    return grid;
  }

  /// <summary>
  /// Walks up the Parent chain from this control and returns the first match in a VisualElement's
  /// own Resources, so a nearer element's entry wins over an ancestor's. Only after that does it
  /// try the application resources.
  /// </summary>
  private object FindResource(string key)
  {
    for (Element element = this; element != null; element = element.Parent)
    {
      if (element is VisualElement visualElement && visualElement.Resources.TryGetValue(key, out object value))
        return value;
    }
    if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
      return appValue;
    // Thrown when neither the element chain nor the application holds the key, including when
    // Application.Current is null.
    throw new KeyNotFoundException($"StaticResource not found for key {key}");
  }
}
