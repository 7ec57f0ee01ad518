/*
 * Merges MAUI style setters matched by property name. OverrideBy lets the second style's values
 * win, while BaseOn only fills in properties the source lacks.
 */
using Microsoft.Maui.Controls;
using System.Linq;

namespace GartaTra.UI.Extensions
{
    public static class StyleExtensions
    {
        public static void OverrideBy(this Style source, Style overrider)
        {
            foreach (var overriderSetter in overrider.Setters)
            {
                var sourceSetter = source.Setters.FirstOrDefault(x => x.Property.PropertyName == overriderSetter.Property.PropertyName);

                if (sourceSetter != null)
                {
                    sourceSetter.Value = overriderSetter.Value;
                }
                else
                {
                    // Properties the source lacks get the overrider's own Setter instance added,
                    // not a copy.
                    source.Setters.Add(overriderSetter);
                }
            }
        }

        public static void BaseOn(this Style source, Style basedOn)
        {
            foreach (var setter in basedOn.Setters)
            {
                // Setters already present in the source are left as they are.
                if (!source.Setters.Any(x => x.Property.PropertyName == setter.Property.PropertyName))
                {
                    source.Setters.Add(setter);
                }
            }
        }
    }
}
