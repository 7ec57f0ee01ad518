/*
 * Copies styling and text from remote config objects onto MAUI controls, with one SetRemoteConfig
 * overload per control type. Every overload queues its assignments with
 * MainThread.BeginInvokeOnMainThread. It can therefore be called from any thread, but it returns
 * before the control changes, and the config object is read only when the queued action runs.
 * Label-like overloads take a LabelRemoteConfig, button overloads a ButtonRemoteConfig and the
 * Span overload a SpanRemoteConfig. Each overload sets only the properties its control exposes.
 */
using GartaTra.Domain.Models.Firebase.RemoteConfig.Controls;
using GartaTra.UI.Buttons;
using GartaTra.UI.Inputs;
using GartaTra.UI.Labels;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System;
using System.Web;

namespace GartaTra.UI.Extensions
{
    public static class FirebaseRemoteConfigExtension
    {
        public static void SetRemoteConfig(this LabelEltenor label, LabelRemoteConfig remoteConfig)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                label.TextType = remoteConfig.TextType;
                label.FontFamily = remoteConfig.FontFamily;
                label.FontSize = remoteConfig.FontSize;
                label.TextColor = remoteConfig.TextColor;
                label.Text = remoteConfig.Text;
                label.VerticalTextAlignment = remoteConfig.VerticalTextAlignment;
                label.HorizontalTextAlignment = remoteConfig.HorizontalTextAlignment;
                // A null LineHeight in the config keeps the label's current line height instead of
                // overwriting it.
                label.LineHeight = remoteConfig.LineHeight ?? label.LineHeight;
            });
        }

        public static void SetRemoteConfig(this SkaletonLoaderLabelEltenor label, LabelRemoteConfig remoteConfig, bool changedText = true)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                label.TextType = remoteConfig.TextType;
                label.FontFamily = remoteConfig.FontFamily;
                label.FontSize = remoteConfig.FontSize;
                label.TextColor = remoteConfig.TextColor;

                // With changedText false the skeleton label keeps its current text and only takes
                // the styling; this overload never touches LineHeight.
                if (changedText)
                    label.Text = remoteConfig.Text;

                label.VerticalTextAlignment = remoteConfig.VerticalTextAlignment;
                label.HorizontalTextAlignment = remoteConfig.HorizontalTextAlignment;
            });
        }

        public static void SetRemoteConfig(this Span span, SpanRemoteConfig remoteConfig)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Span has no alignment or text type, so only font, color, text and line height
                // are applied; a null LineHeight again keeps the current value.
                span.FontFamily = remoteConfig.FontFamily;
                span.FontSize = remoteConfig.FontSize;
                span.TextColor = remoteConfig.TextColor;
                span.Text = remoteConfig.Text;
                span.LineHeight = remoteConfig.LineHeight ?? span.LineHeight;
            });
        }

        public static void SetRemoteConfig(this ContentView contentView, LabelRemoteConfig remoteConfig)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Each call builds a new LiteHtml view and replaces whatever the ContentView held,
                // so the config text is rendered as HTML rather than set as label text.
                var liteHtmlView = new LiteHtmlMaui.Controls.LiteHtml
                {
                    FontFamily = remoteConfig.FontFamily,
                    FontSize = remoteConfig.FontSize,
                    TextColor = remoteConfig.TextColor,
                    Html = HttpUtility.HtmlDecode(remoteConfig.Text)
                };

                contentView.Content = liteHtmlView;
            });
        }

        public static void SetRemoteConfig(this Label label, LabelRemoteConfig remoteConfig)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                label.TextType = remoteConfig.TextType;
                label.FontFamily = remoteConfig.FontFamily;
                label.FontSize = remoteConfig.FontSize;
                label.TextColor = remoteConfig.TextColor;
                label.Text = remoteConfig.Text;
                // The line height is reset to 1.2 before the config is applied, so the last line
                // yields 1.2 when the config has no LineHeight and the config value otherwise,
                // e.g. 1.5 stays 1.5.
                label.LineHeight = 1.2;
                label.VerticalTextAlignment = remoteConfig.VerticalTextAlignment;
                label.HorizontalTextAlignment = remoteConfig.HorizontalTextAlignment;
                label.LineHeight = remoteConfig.LineHeight ?? label.LineHeight;
            });
        }

        public static void SetRemoteConfig(this Button button, ButtonRemoteConfig remoteConfig)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // The plain Button, ButtonEltenor and both text-and-icon button overloads apply
                // the same five config values in the same order.
                button.BackgroundColor = remoteConfig.BackgroundColor;
                button.FontFamily = remoteConfig.FontFamily;
                button.FontSize = remoteConfig.FontSize;
                button.TextColor = remoteConfig.TextColor;
                button.Text = remoteConfig.Text;
            });
        }

        public static void SetRemoteConfig(this ButtonEltenor button, ButtonRemoteConfig remoteConfig)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                button.BackgroundColor = remoteConfig.BackgroundColor;
                button.FontFamily = remoteConfig.FontFamily;
                button.FontSize = remoteConfig.FontSize;
                button.TextColor = remoteConfig.TextColor;
                button.Text = remoteConfig.Text;
            });
        }

        public static void SetRemoteConfig(this ButtonIconEltenor button, ButtonRemoteConfig remoteConfig)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                button.BackgroundColor = remoteConfig.BackgroundColor;
                // This icon button takes no text, so Text is ignored and the font family, size and
                // color drive the icon glyph instead.
                button.IconFont = remoteConfig.FontFamily;
                button.IconSize = remoteConfig.FontSize;
                button.IconColor = remoteConfig.TextColor;
            });
        }

        public static void SetRemoteConfig(this ButtonTextAndIconRightEltenor button, ButtonRemoteConfig remoteConfig)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                button.BackgroundColor = remoteConfig.BackgroundColor;
                button.FontFamily = remoteConfig.FontFamily;
                button.FontSize = remoteConfig.FontSize;
                button.TextColor = remoteConfig.TextColor;
                button.Text = remoteConfig.Text;
            });
        }

        public static void SetRemoteConfig(this ButtonTextAndIconLeftEltenor button, ButtonRemoteConfig remoteConfig)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                button.BackgroundColor = remoteConfig.BackgroundColor;
                button.FontFamily = remoteConfig.FontFamily;
                button.FontSize = remoteConfig.FontSize;
                button.TextColor = remoteConfig.TextColor;
                button.Text = remoteConfig.Text;
            });
        }

        public static void SetRemoteConfig(this Inputs.CheckBox checkBox, LabelRemoteConfig remoteConfig)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // The checkbox only takes text, color and font; text type, alignment and line
                // height from the config are not applied.
                checkBox.Text = remoteConfig.Text;
                checkBox.TextColor = remoteConfig.TextColor;
                checkBox.FontFamily = remoteConfig.FontFamily;
                checkBox.FontSize = remoteConfig.FontSize;
            });
        }

    }
}
