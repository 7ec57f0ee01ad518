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
    // by de.LoadDataTemplate.
    Resources["SquareRadioButtonStyle"] = new Style(typeof(RadioButton))
    {
      Setters = { new Setter { Property = RadioButton.ControlTemplateProperty, Value = new ControlTemplate(LoadDataTemplate) } }
    };
    BindableLayout.SetItemTemplate(operations, new DataTemplate(new de(this).LoadDataTemplate));
  }

  private object LoadDataTemplate()
  {
    // The fixed 30-unit icon column keeps the text aligned across options whatever the glyph
    // width.
    Grid grid = new Grid();
    ((BindableObject) grid).SetValue(Grid.ColumnDefinitionsProperty, (object) new ColumnDefinitionCollection(
      new ColumnDefinition(new GridLength(30.0)),
      new ColumnDefinition(GridLength.Star)));

    LabelEltenor labelEltenor1 = new LabelEltenor();
    ((BindableObject) labelEltenor1).SetValue(Grid.ColumnProperty, (object) 0);
    ((BindableObject) labelEltenor1).SetValue(Label.FontFamilyProperty, (object) "EltenorIconsFont");
    ((BindableObject) labelEltenor1).SetValue(Label.FontSizeProperty, (object) 20.0);
    ((BindableObject) labelEltenor1).SetValue(View.VerticalOptionsProperty, (object) LayoutOptions.Center);
    ((BindableObject) labelEltenor1).SetValue(VisualElement.TranslationYProperty, (object) -1.0);
    ((BindableObject) labelEltenor1).SetValue(Label.TextProperty, (object) "\uE99C");
    ((Label) labelEltenor1).TextColor = (Color) FindResource("PrimaryHue");
    // Binds to the templated parent, so this only resolves when the grid is used in a control
    // template whose control exposes IsChecked. When the trigger stops matching, the glyph and
    // colour set above come back.
    labelEltenor1.Triggers.Add(new DataTrigger(typeof (LabelEltenor))
    {
      Binding = new Binding("IsChecked", source: RelativeBindingSource.TemplatedParent),
      Value = (object) "True",
      Setters = {
        new Setter()
        {
          Property = Label.TextProperty,
          Value = (object) "\uE99B"
        },
        new Setter()
        {
          Property = Label.TextColorProperty,
          Value = FindResource("InfoMedium")
        }
      }
    });
    grid.Children.Add((IView) labelEltenor1);

    LabelEltenor labelEltenor2 = new LabelEltenor();
    ((BindableObject) labelEltenor2).SetValue(Grid.ColumnProperty, (object) 1);
    ((BindableObject) labelEltenor2).SetValue(View.VerticalOptionsProperty, (object) LayoutOptions.Center);
    ((NavigableElement) labelEltenor2).Style = (Style) FindResource("StandarHueMediumLabelStyle");
    ((BindableObject) labelEltenor2).SetValue(LabelEltenor.AutoFitProperty, (object) true);
    ((BindableObject) labelEltenor2).SetValue(Label.MaxLinesProperty, (object) 1);
    ((BindableObject) labelEltenor2).SetBinding(Label.TextProperty, new Binding("Content", source: RelativeBindingSource.TemplatedParent));
    labelEltenor2.Triggers.Add(new DataTrigger(typeof (LabelEltenor))
    {
      Binding = new Binding("IsChecked", source: RelativeBindingSource.TemplatedParent),
      Value = (object) "True",
      Setters = {
        new Setter()
        {
          Property = Label.TextColorProperty,
          Value = FindResource("InfoMedium")
        }
      }
    });
    grid.Children.Add((IView) labelEltenor2);
    return (object) grid;
  }

  /// <summary>
  /// Searches this element and its parents first, then the application resources, so a nearer
  /// resource overrides an app-wide one. Throws KeyNotFoundException when no level defines the key.
  /// Each value is read once, so later resource changes do not reach elements already built.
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
    throw new KeyNotFoundException($"StaticResource not found for key {key}");
  }
}
