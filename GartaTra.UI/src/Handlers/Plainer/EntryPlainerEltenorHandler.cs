/*
 * Gives the native edit text a transparent background and restricts numeric input. The
 * IsOnlyDigits mapper entry and ConnectHandler both route to UpdateIsOnlyDigits, which only acts
 * when the entry uses the numeric keyboard. With IsOnlyDigits set, it installs a key listener that
 * accepts just 0-9. Otherwise it widens a decimal input type to signed decimal.
 */
using Android.Graphics.Drawables;
using AndroidX.AppCompat.Widget;
using GartaTra.UI.Entries;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Handlers;
using static Android.Content.Res.ColorStateList;
using static Android.Graphics.Drawables.GradientDrawable;
using static Android.Views.ViewGroup;
using static GartaTra.UI.Entries.EntryPlainerEltenor;
using static Microsoft.Maui.Graphics.Colors;
using Android.Text.Method;
using Android.Text;

namespace GartaTra.UI.Handlers.Plainer
{
    public class EntryPlainerEltenorHandler : EntryHandler
    {
        public static IPropertyMapper<EntryPlainerEltenor, EntryPlainerEltenorHandler> EntryPlainerEltenorMapper => new PropertyMapper<EntryPlainerEltenor, EntryPlainerEltenorHandler>(Mapper)
        {
            [nameof(EntryPlainerEltenor.IsOnlyDigits)] = MapIsOnlyDigits
        };

        public EntryPlainerEltenor Plainer { get => VirtualView as EntryPlainerEltenor; }

        public EntryPlainerEltenorHandler() : base(EntryPlainerEltenorMapper)
        {

        }

        protected override AppCompatEditText CreatePlatformView()
        {
            var nativeEntry = base.CreatePlatformView();
           
            using (var gdTransparent = new GradientDrawable())
            {
                gdTransparent.SetColor(Android.Graphics.Color.Transparent);
                nativeEntry.SetBackground(gdTransparent);
                nativeEntry.BackgroundTintList = ValueOf(Android.Graphics.Color.Transparent);
            }

            return nativeEntry;
        }

        protected override void ConnectHandler(AppCompatEditText platformView)
        {
            base.ConnectHandler(platformView);
            // The update also runs on connect so the restriction applies to the initial
            // IsOnlyDigits and Keyboard values.
            UpdateIsOnlyDigits();
        }

        private void UpdateIsOnlyDigits()
        {
            if (VirtualView.Keyboard == Keyboard.Numeric)
            {
                if (Plainer.IsOnlyDigits)
                {
                    // The listener keeps the current InputType, so the soft keyboard stays numeric
                    // while typed characters are filtered to digits, e.g. '.' and '-' are
                    // rejected.
                    PlatformView.KeyListener = new NumericKeyListener(PlatformView.InputType);
                }
                else if (VirtualView.Keyboard == Keyboard.Numeric)
                {
                    var editText = PlatformView;
                    
                    var decimalInputType = InputTypes.NumberFlagDecimal | InputTypes.ClassNumber;
                    var signedDecimalInputType = InputTypes.NumberFlagSigned | decimalInputType;

                    // The input type is compared for exact equality, so only a plain decimal class
                    // (number plus decimal flag) is widened to signed; other flag combinations are
                    // left unchanged.
                    if(editText.InputType == decimalInputType)
                    {
                        editText.InputType = signedDecimalInputType;
                        // Signed decimal input accepts digits, the decimal point and the minus
                        // sign.
                        editText.KeyListener = DigitsKeyListener.GetInstance("0123456789.-");
                    } else if (editText.InputType == signedDecimalInputType)
                    {
                        editText.InputType = signedDecimalInputType;
                    }
                }
            }
        }

        private class NumericKeyListener : NumberKeyListener
        {
            /// <summary>
            /// Exposing the stored InputType tells the framework which keyboard to show, while
            /// GetAcceptedChars alone decides which characters are inserted.
            /// </summary>
            public override InputTypes InputType { get; }

            protected override char[] GetAcceptedChars()
                => "0123456789".ToCharArray();

            public NumericKeyListener(InputTypes inputType)
            => InputType = inputType;
        }

        public static void MapIsOnlyDigits(EntryPlainerEltenorHandler handler, EntryPlainerEltenor view)
        {
            handler.UpdateIsOnlyDigits();
        }

    }
}
