/*
 * Strips the native Android picker's background. The default drawable is removed and replaced by a
 * transparent GradientDrawable, and the tint list is set to transparent. No native underline or
 * fill shows, and only the MAUI-side styling remains.
 */
using Android.Graphics.Drawables;
using AndroidX.Core.Content.Resources;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

namespace GartaTra.UI.Handlers.Inputs
{
    public class MaterialPickerEltenorHandler : PickerHandler
    {
        public MaterialPickerEltenorHandler() : base()
        {

        }

        public MaterialPickerEltenorHandler(IPropertyMapper mapper = null) : base(mapper)
        {

        }

        protected override MauiPicker CreatePlatformView()
        {
            var nativePicker = base.CreatePlatformView();

            nativePicker.Background = null;
           
            using (var gdTransparent = new Android.Graphics.Drawables.GradientDrawable())
            {
                gdTransparent.SetColor(Android.Graphics.Color.Transparent);

                nativePicker.SetBackground(gdTransparent);
                // Clearing the tint as well keeps a theme tint from recoloring the transparent
                // drawable.
                nativePicker.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Android.Graphics.Color.Transparent);
            }

            return nativePicker;
        }
    }
}
