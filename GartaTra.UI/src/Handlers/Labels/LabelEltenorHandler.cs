using Android.OS;
using Android.Util;
using Android.Widget;
using GartaTra.UI.Labels;
using Microsoft.Maui.Handlers;

namespace GartaTra.UI.Handlers.Labels
{
    public class LabelEltenorHandler : LabelHandler
    {
        public static IPropertyMapper<LabelEltenor, LabelEltenorHandler> LabelEltenorMapper => new PropertyMapper<LabelEltenor, LabelEltenorHandler>(Mapper)
        {
            [nameof(LabelEltenor.AutoFit)] = MapAutoFit
        };

        public LabelEltenor CurrentLabelEltenor { get => VirtualView as LabelEltenor; }

        public LabelEltenorHandler() : base(LabelEltenorMapper)
        {

        }

        /// <summary>
        /// Does nothing when AutoFit is false; values already applied stay as they are.
        /// </summary>
        public static void MapAutoFit(LabelEltenorHandler handler, LabelEltenor view)
        {
            if (handler.CurrentLabelEltenor.AutoFit)
            {
                view.MaxLines = 1;

                // Uniform auto-size needs API 26 or later and a font size above 10 sp; it scales
                // between 10 sp and the label's font size in 1 sp steps.
                if ((int)Build.VERSION.SdkInt >= 26 && (int)view.FontSize > 10)
                {
                    handler.PlatformView.SetAutoSizeTextTypeUniformWithConfiguration(10, (int)view.FontSize, 1, (int)ComplexUnitType.Sp);
                }
                else
                {
                    // Older APIs and fonts of 10 sp or less only get a fixed size of at least
                    // 10 sp, e.g. a 8 sp font is raised to 10.
                    var minFontSize = System.Math.Max(10, (float)view.FontSize);
                    handler.PlatformView.SetTextSize(ComplexUnitType.Sp, minFontSize);
                }
            }
        }
    }
}
