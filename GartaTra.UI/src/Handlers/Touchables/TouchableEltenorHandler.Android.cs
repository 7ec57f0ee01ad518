/*
 * Turns Android touch, click and long-click events on a bordered platform view into visual states,
 * command execution and events on a TouchableEltenor. CreatePlatformView subscribes the three
 * handlers, and DisconnectHandler removes them before the base teardown so the platform view stops
 * calling into the element. Touch only switches between the Pressed and Normal states and reports
 * pressed state. It leaves each event unhandled so that Android still raises Click and LongClick
 * afterwards. Each handler returns early while the element is disabled.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Microsoft.Maui;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Platform;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using AWindow = Android.Views.Window;

using GartaTra.UI.Touchables;
using Microsoft.Maui.Controls;
using System.Windows.Input;

namespace GartaTra.UI.Handlers.Touchables;

public class TouchableEltenorHandler : Microsoft.Maui.Handlers.BorderHandler
{
    /// <summary>
    /// Starts from the BorderHandler mappings and adds the standard IsEnabled mapping, so enabling
    /// or disabling the element reaches the platform view.
    /// </summary>
    public static IPropertyMapper<TouchableEltenor, TouchableEltenorHandler> TouchableEltenorMapper => new PropertyMapper<TouchableEltenor, TouchableEltenorHandler>(Microsoft.Maui.Handlers.BorderHandler.Mapper)
    {
        [nameof(TouchableEltenor.IsEnabled)] = Microsoft.Maui.Handlers.ViewHandler.MapIsEnabled
    };

    public TouchableEltenor Touchable => VirtualView as TouchableEltenor;

    public TouchableEltenorHandler() : base(TouchableEltenorMapper)
    {
    }

    void ExecuteCommandIfCan(ICommand command)
    {
        // CanExecute and Execute both receive the element's CommandParameter, and a null command
        // does nothing.
        if (command is not null && command.CanExecute(Touchable?.CommandParameter))
            command.Execute(Touchable?.CommandParameter);
    }

    protected override Microsoft.Maui.Platform.ContentViewGroup CreatePlatformView()
    {
        var platformView = base.CreatePlatformView();
        platformView.Touch += OnTouch;
        platformView.Click += PlatformViewClick;
        platformView.LongClick += PlatformViewLongClick;
        return platformView;
    }

    protected override void DisconnectHandler(Microsoft.Maui.Platform.ContentViewGroup platformView)
    {
        platformView.Click -= PlatformViewClick;
        platformView.Touch -= OnTouch;
        platformView.LongClick -= PlatformViewLongClick;
        base.DisconnectHandler(platformView);
    }

    void OnTouch(object sender, Android.Views.View.TouchEventArgs e)
    {
        if (!Touchable.IsEnabled)
            return;

        // Only Down, Up and Cancel change the pressed state; moves and other actions are ignored.
        if (e.Event.Action == MotionEventActions.Down)
        {
            VisualStateManager.GoToState(Touchable, "Pressed");
            Touchable.InvokePressed(true);
            e.Handled = false; // Do not consume the event, as this will prevent other handlers from being called
            return;
        }

        if (e.Event.Action == MotionEventActions.Up
            || e.Event.Action == MotionEventActions.Cancel)
        {
            VisualStateManager.GoToState(Touchable, "Normal");
            Touchable.InvokePressed(false);
            e.Handled = false; // Do not consume the event, as this will prevent other handlers from being called
        }
    }

    void PlatformViewClick(object sender, EventArgs e)
    {
        if (!Touchable.IsEnabled)
            return;

        // Resets the visual state again, because a click follows the Up event. The command runs
        // before the Tapped event is raised.
        VisualStateManager.GoToState(Touchable, "Normal");
        ExecuteCommandIfCan(Touchable?.Command);
        Touchable.InvokeTapped();
    }

    void PlatformViewLongClick(object sender, Android.Views.View.LongClickEventArgs e)
    {
        if (!Touchable.IsEnabled)
            return;

        Touchable.InvokeLongPressed();
    }

    public static void MapIsFocusable(TouchableEltenorHandler handler, TouchableEltenor view)
    {
        handler.Touchable.IsEnabled = view.IsEnabled;
    }
}
