/*
 * Wraps a SwipeView named swipe to give pull-to-refresh with a Lottie animation. While the user
 * drags, LottieSwipeChanging fades, grows and slides the animation in step with the offset. When
 * the swipe ends open, IsRefreshing becomes true, which disables input and runs Command. Setting
 * IsRefreshing back to false, for example through its two-way binding, enables the view again,
 * hides the animation and closes the swipe. ResetLottieView holds the two animation states that
 * these paths share.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace GartaTra.UI.RefreshViews;

public partial class LottieRefreshView : ContentView
{
    /// <summary>
    /// The binding is two-way so a bound source can end the refresh by setting it to false once its
    /// work is done.
    /// </summary>
    public static readonly BindableProperty IsRefreshingProperty =
        BindableProperty.Create(
                    propertyName: "IsRefreshing",
                    returnType: typeof(bool),
                    declaringType: typeof(LottieRefreshView),
                    defaultValue: false,
                    defaultBindingMode: BindingMode.TwoWay);

    public bool IsRefreshing
    {
        get => (bool)GetValue(IsRefreshingProperty);
        set => SetValue(IsRefreshingProperty, value);
    }
    
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(
                    propertyName: "Command",
                    returnType: typeof(ICommand),
                    declaringType: typeof(LottieRefreshView),
                    defaultValue: default(ICommand),
                    defaultBindingMode: BindingMode.OneWay);

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }
    
    public static readonly BindableProperty BodyProperty =
        BindableProperty.Create(
                    propertyName: "Body",
                    returnType: typeof(View),
                    declaringType: typeof(LottieRefreshView),
                    defaultValue: default(View),
                    defaultBindingMode: BindingMode.OneWay);

    public View Body
    {
        get => (View)GetValue(BodyProperty);
        set => SetValue(BodyProperty, value);
    }
    
    public LottieRefreshView()
    {
        InitializeComponent();
    }
    
    /// <summary>
    /// An open swipe means the pull went far enough, so refreshing starts and the animation is held
    /// at full size and playing; otherwise the animation is faded back to idle.
    /// </summary>
    void LottieSwipeEnded(object sender, SwipeEndedEventArgs e)
    {
        if (e.IsOpen)
        {
            // Setting IsRefreshing goes through OnPropertyChanged, which executes Command.
            IsRefreshing = true;
            IsEnabled = swipe.IsEnabled = false;
            ResetLottieView(true);
        }
        else
        {
            ResetLottieView();
        }
    }
    
    void LottieSwipeChanging(object sender, SwipeChangingEventArgs e)
    {
        if (!(LottieAnimation.Opacity >= 0 || LottieAnimation.Opacity <= 1)) return;
        
        // Each value is a clamped linear map of the offset: opacity goes from 0 to 1 over offsets
        // 0 to 100, scale from 0.5 to 1 over 0 to 50, and translation from -40 to 0 over 0 to 40;
        // an offset of 30 gives opacity 0.3, scale 0.8 and translation -10.
        var currentOpacity = Math.Min(Math.Max(e.Offset / 100, 0), 1);
        var currentScale = Math.Min(Math.Max((e.Offset + 50) / 100, 0.5), 1);
        var currentTranslationY = Math.Min(Math.Max(e.Offset - 40, -40), 0);
        
        LottieAnimation.Opacity = currentOpacity;
        LottieAnimation.Scale = currentScale;
        LottieAnimation.TranslationY = currentTranslationY;
        LottieAnimation.IsAnimationEnabled = true;
    }
    
    /// <summary>
    /// Reacts to IsRefreshing whichever side sets it, the swipe handler or a binding.
    /// </summary>
    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        if (string.IsNullOrEmpty(propertyName)) return;
        
        if (propertyName.Equals(nameof(IsRefreshing)))
        {
            if (IsRefreshing)
            {
                IsEnabled = swipe.IsEnabled = false;
                // Command gets null as its parameter; with no command bound nothing runs, and
                // IsRefreshing stays true until something sets it back.
                Command?.Execute(null);
            }
            else
            {
                IsEnabled = swipe.IsEnabled = true;
                ResetLottieView();
                // Closing the swipe retracts the pulled area once refreshing ends.
                swipe.Close();
            }
        }
    }
    
    /// <summary>
    /// The idle state fades out over 250 ms before scale and offset are reset, so the hide is
    /// visible; the complete state shows at once at full size with the animation playing.
    /// </summary>
    async Task ResetLottieView(bool isCompleteState = false)
    {
        if (!isCompleteState)
            await LottieAnimation.FadeTo(0, 250);
        else
            LottieAnimation.Opacity = 1;
        
        LottieAnimation.Scale = isCompleteState ? 1 : 0.5;
        LottieAnimation.TranslationY = isCompleteState ? 0 : -40;
        LottieAnimation.IsAnimationEnabled = isCompleteState;
    }
}
