/*
 * Grid that slides in as a timed banner and then slides back out. ShowAlert moves it off-screen by
 * 100 or 150 units depending on AlertPosition, animates it to its resting offset over 350 ms,
 * waits, and then CloseAlert slides it away, hides it and restores TranslationY. A tap or a newer
 * ShowAlert call ends the wait through the shared CancellationTokenSource, and only the run that
 * still owns that source closes the banner.
 */
using GartaTra.UI.Enums;

namespace GartaTra.UI.Alerts
{
    public class BaseAlertEltenor : Grid
    {
        /// <summary>
        /// Display time in milliseconds for Text of at most 25 characters; longer Text uses
        /// _maxMilliseconds.
        /// </summary>
        private const int _minMilliseconds = 4000;
        private const int _maxMilliseconds = 10000;
        /// <summary>
        /// Resting TranslationY while the banner is shown; CloseAlert derives the restored offset
        /// from it.
        /// </summary>
        private double _currentTranslation;

        /// <summary>
        /// Owned by the newest ShowAlert run, and null once CloseAlert has run.
        /// </summary>
        private CancellationTokenSource _cts;
        private CancellationToken _token;

        /// <summary>
        /// Black by default, like the other color properties below.
        /// </summary>
        public static readonly BindableProperty BackgroundViewColorProperty =
            BindableProperty.Create(nameof(BackgroundViewColor), typeof(Color), typeof(BaseAlertEltenor),
                defaultValue: Color.FromArgb("#000000"));

        public Color BackgroundViewColor
        {
            get => (Color)GetValue(BackgroundViewColorProperty);
            set => SetValue(BackgroundViewColorProperty, value);
        }

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(BaseAlertEltenor),
                defaultValue: Color.FromArgb("#000000"));

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public static readonly BindableProperty TitleColorProperty =
            BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(BaseAlertEltenor),
                defaultValue: Color.FromArgb("#000000"));

        public Color TitleColor
        {
            get => (Color)GetValue(TitleColorProperty);
            set => SetValue(TitleColorProperty, value);
        }

        public static readonly BindableProperty IconColorProperty =
            BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(BaseAlertEltenor),
                 defaultValue: Color.FromArgb("#000000"));

        public Color IconColor
        {
            get => (Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(BaseAlertEltenor), defaultValue: 0d);

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(BaseAlertEltenor));

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(BaseAlertEltenor));

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public static readonly BindableProperty IconSourceProperty =
            BindableProperty.Create(nameof(IconSource), typeof(string), typeof(BaseAlertEltenor));

        public string IconSource
        {
            get => (string)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        /// <summary>
        /// The callback maps Top to Start, Center to Center and any other value to End; it runs
        /// only when the value changes, so the default Top alone leaves VerticalOptions as it was.
        /// </summary>
        public static readonly BindableProperty AlertPositionProperty =
            BindableProperty.Create(nameof(AlertPosition), typeof(AlertPosition), typeof(BaseAlertEltenor),
                defaultValue: AlertPosition.Top,
                propertyChanged: (bo, ov, nv) =>
                {
                    switch ((AlertPosition)nv)
                    {
                        case AlertPosition.Top:
                            (bo as BaseAlertEltenor).VerticalOptions = LayoutOptions.Start;
                            break;

                        case AlertPosition.Center:
                            (bo as BaseAlertEltenor).VerticalOptions = LayoutOptions.Center;
                            break;

                        default:
                            (bo as BaseAlertEltenor).VerticalOptions = LayoutOptions.End;
                            break;
                    }
                });

        public AlertPosition AlertPosition
        {
            get => (AlertPosition)GetValue(AlertPositionProperty);
            set => SetValue(AlertPositionProperty, value);
        }

        /// <summary>
        /// A tap anywhere on the grid dismisses the banner early.
        /// </summary>
        public BaseAlertEltenor()
        {
            var gestureRecognizer = new TapGestureRecognizer();
            gestureRecognizer.Tapped += DismissGestureRecognizeTapped;
            GestureRecognizers.Add(gestureRecognizer);
        }

        public async Task ShowAlert()
        {
            // Cancelling a previous run makes its delay throw, and that run then leaves closing to
            // this one.
            _cts?.Cancel();
            _cts = new CancellationTokenSource();
            // Kept locally so the finally block can tell whether a newer run or CloseAlert has
            // replaced the source.
            var cts = _cts;
            _token = _cts.Token;

            // With TranslationY at 0, Bottom rests at -50 and starts at 150, while Top rests at 0
            // and starts at -100.
            _currentTranslation = AlertPosition == AlertPosition.Bottom ? TranslationY - 50 : TranslationY;
            TranslationY = AlertPosition == AlertPosition.Bottom ? TranslationY + 150 : TranslationY - 100;
            // Made visible only after the offset is applied, so the banner first appears
            // off-screen.
            IsVisible = true;

            try
            {
                await this.TranslateTo(TranslationX, _currentTranslation, 350, Easing.Linear);
                _token.ThrowIfCancellationRequested();

                // For example, 25 characters wait 4000 ms and 26 wait 10000 ms; cancellation
                // throws out of the delay.
                await Task.Delay(Text.Length <= 25 ? _minMilliseconds : _maxMilliseconds, _token);
                _token.ThrowIfCancellationRequested();
            }
            catch (OperationCanceledException)
            {
                Console.WriteLine("ShowAlert Task cancelled");
            }
            finally
            {
                // Closes only while this run still owns the token source; otherwise a newer run or
                // a tap closes the banner.
                if (_cts == cts)
                    await CloseAlert();
            }
        }

        private async Task CloseAlert()
        {
            // Cancelling here ends the pending delay in ShowAlert, which then sees the token source
            // changed and does not call this method again; the IsVisible check stops a second slide.
            _cts?.Cancel();
            _cts = null;

            if (IsVisible)
            {
                // Slides back to the same off-screen offset ShowAlert started from, for example
                // from -50 to 100 for Bottom when TranslationY was 0 before showing.
                await this.TranslateTo(TranslationX, AlertPosition == AlertPosition.Bottom ? TranslationY + 150 : TranslationY - 100, 350, Easing.Linear);
                // Resets to the value held before ShowAlert, for Bottom -50 + 50 = 0, so repeated
                // shows do not drift.
                TranslationY = AlertPosition == AlertPosition.Bottom ? _currentTranslation + 50 : _currentTranslation;
                IsVisible = false;
            }
        }

        /// <summary>
        /// Each tap runs CloseAlert; a tap on an already hidden banner only cancels and clears the
        /// token source.
        /// </summary>
        private void DismissGestureRecognizeTapped(object sender, TappedEventArgs e)
        {
            // Marshals to the main thread because the close animates and changes visibility.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await CloseAlert();
            });
        }
    }
}
