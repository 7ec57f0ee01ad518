/*
 * Gives a touchable control a style with a CommonStates visual state group, where Normal sets the
 * element's opacity to 1 and Pressed sets it to 0.75. The constructor assigns that style.
 * Afterwards OnPropertyChanged adds the state setter to any new Style that lacks one, and copies
 * the class's Opacity into the Pressed setter, which is held in a field for that purpose.
 */
using GartaTra.UI.Touchables.Events;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;

namespace GartaTra.UI.Touchables;

public class TouchableOpacityEltenor : TouchableEltenor
{
    /// <summary>
    /// A separate bindable Opacity, default 0.7, that hides the inherited one and here only feeds
    /// the Pressed setter, not the control's shown opacity.
    /// </summary>
    public static readonly BindableProperty OpacityProperty = BindableProperty.Create(
nameof(Opacity),
typeof(double),
typeof(TouchableOpacityEltenor),
0.7);

    public double Opacity
    {
        get => (double)GetValue(OpacityProperty);
        set => SetValue(OpacityProperty, value);
    }

    private VisualState _visualStatePress;

    public TouchableOpacityEltenor()
    {
        Style = CreateStyle();
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        if (string.IsNullOrEmpty(propertyName)) return;
        // Matching is by name, and the inherited VisualElement.OpacityProperty is also named
        // Opacity. A change to either, including ones the visual states apply, copies this Opacity
        // into Pressed. Before any such change, Pressed keeps 0.75.
        if (OpacityProperty.PropertyName.Equals(propertyName))
        {
            _visualStatePress.Setters[0].Value = Opacity;
        }
        // The constructor's Style assignment lands here too, and MergeStyles then finds the setter
        // and returns.
        if (StyleProperty.PropertyName.Equals(propertyName))
        {
            MergeStyles();
        }
    }

    private Style CreateStyle()
    {
        return new Style(typeof(TouchableEltenor))
        {
            CanCascade = true,
            ApplyToDerivedTypes = true,
            BaseResourceKey = "GartaTra.QuasaNex.Touchables.TouchableEltenor.Base",
            Setters =
                {
                    new Setter
                    {
                        Property = VisualStateManager.VisualStateGroupsProperty,
                        Value = CreateVisualState()
                    }
                }
        };
    }

    private void MergeStyles()
    {
        if (Style is null) return;
        // An existing VisualStateGroups setter is kept. Otherwise a new list is added, which
        // replaces _visualStatePress, so later Opacity updates target it.
        var visualStatesSetter = Style.Setters.FirstOrDefault(x => x.Property == VisualStateManager.VisualStateGroupsProperty);
        if (visualStatesSetter is not null) return;
        Style.Setters.Add(new Setter
        {
            Property = VisualStateManager.VisualStateGroupsProperty,
            Value = CreateVisualState()
        });
    }

    private VisualStateGroupList CreateVisualState()
    {
        var visualStateGroups = new VisualStateGroupList();
        var group = new VisualStateGroup
        {
            Name = "CommonStates"
        };
        var visualStateNormal = new VisualState
        {
            Name = "Normal",
            Setters = {
                    new Setter
                    {
                        Property = VisualElement.OpacityProperty,
                        Value = 1d
                    }
                }
        };
        _visualStatePress = new VisualState
        {
            Name = "Pressed",
            Setters = {
                    new Setter
                    {
                        Property = VisualElement.OpacityProperty,
                        Value = 0.75
                    }
                }
        };

        group.States.Add(visualStateNormal);
        group.States.Add(_visualStatePress);

        visualStateGroups.Add(group);

        return visualStateGroups;
    }
}
