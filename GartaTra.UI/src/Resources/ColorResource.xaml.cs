/*
 * Loads a XAML-defined resource dictionary and lets a second dictionary override its colors.
 * Assigning OverriddenBy stores that dictionary and, when it is not null, copies its Color values
 * over entries with matching keys here.
 */
namespace GartaTra.UI.Resources
{
    public partial class ColorResource : global::Microsoft.Maui.Controls.ResourceDictionary
    {
        public ColorResource()
        {
            InitializeComponent();
        }
        
        private global::Microsoft.Maui.Controls.ResourceDictionary overriddenBy;
                    public global::Microsoft.Maui.Controls.ResourceDictionary OverriddenBy
                    {
                        get
                        {
                            return this.overriddenBy;
                        }
                        set
                        {
                            this.overriddenBy = value;
                            // Assigning null only clears the field, so colors copied by an earlier
                            // assignment stay in place.
                            if (value is not null)
                            {
                                this.ApplyOverriddenBy();
                            }
                        }
                    }
                    void ApplyOverriddenBy()
                    {
                        foreach (var key in this.OverriddenBy.Keys)
                        {
                            if (this.OverriddenBy.TryGetValue(key, out object value))
                            {
                                // Values that are not Color instances are skipped.
                                var color = value as global::Microsoft.Maui.Graphics.Color;
                                if (color is not null)
                                {
                                    var current = this[key];
                                    // Only entries that already hold a Color are replaced, so a
                                    // Color stored under a key that holds another type here is
                                    // ignored.
                                    if (current is global::Microsoft.Maui.Graphics.Color)
                                    {
                                        this[key] = color;
                                    }
                                }
                            }
                        }
                    }
    }
}
