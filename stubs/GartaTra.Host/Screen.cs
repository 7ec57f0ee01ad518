// Stands in for the phone's screen and the user's finger: the current page, any open popup and
// alert written as text (route, title, and each visible label, entry, button, picker, switch and
// list item with its x:Name), and the taps, typing and picks made on them.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Input;
using Microsoft.Maui.Controls.Internals;

namespace GartaTra.Host;

public sealed partial class AppHost
{
    sealed record Shown(Element Element, string Kind, string Name, string Text, int Depth);

    readonly List<Shown> _shown = new();
    int _topLayer;
    readonly Dictionary<object, string> _names = new(ReferenceEqualityComparer.Instance);
    readonly Dictionary<Element, (Element List, object Item, int Index)> _itemRoots = new();
    readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> _itemViews = new();

    string Render()
    {
        _shown.Clear();
        _names.Clear();
        _itemRoots.Clear();
        var text = new StringBuilder();
        if (_window.Page is Shell shell)
        {
            text.AppendLine("route: " + shell.CurrentState?.Location);
            Names(shell);
            foreach (var holder in new Element[] { shell.CurrentItem, shell.CurrentItem?.CurrentItem })
                foreach (var property in ShellViews(shell.GetType()))
                    if (holder?.GetValue(property) is View chrome)
                        Walk(chrome, 1);
        }
        var page = Top(_window.Navigation.ModalStack.LastOrDefault() ?? _window.Page);
        Show(page);
        _topLayer = _shown.Count;
        _shown.Add(new(page, "page", page.GetType().Name, string.IsNullOrEmpty(page.Title) ? null : page.Title, 0));
        Walk(page, 1);
        foreach (var popup in Popups())
        {
            Show(popup);
            _topLayer = _shown.Count;
            _shown.Add(new(popup, "popup", popup.GetType().Name, null, 0));
            Walk(popup, 1);
        }
        foreach (var line in _shown)
            text.Append(' ', line.Depth * 2).Append(line.Kind)
                .Append(line.Name is null ? "" : " " + line.Name)
                .AppendLine(line.Text is null ? "" : ": " + line.Text);
        if (_alerts.FirstOrDefault() is Alert alert)
        {
            text.AppendLine("alert: " + alert.Title);
            if (!string.IsNullOrEmpty(alert.Message))
                text.AppendLine("  " + alert.Message);
            foreach (var button in alert.Buttons)
                text.AppendLine("  button: " + button);
        }
        return text.ToString();
    }

    static Page Top(Page page) => page switch
    {
        Shell { CurrentPage: Page current } => Top(current),
        Shell { CurrentItem.CurrentItem.CurrentItem: IShellContentController content } => Top(content.GetOrCreateContent()),
        NavigationPage { CurrentPage: Page current } => Top(current),
        FlyoutPage { Detail: Page current } => Top(current),
        TabbedPage { CurrentPage: Page current } => Top(current),
        _ => page,
    };

    /// <summary>Views a Shell subclass sets on its items as attached properties, such as the bars around the page.</summary>
    static IEnumerable<BindableProperty> ShellViews(System.Type shell)
    {
        for (var type = shell; type != typeof(Shell) && type != null; type = type.BaseType)
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public))
                if (field.GetValue(null) is BindableProperty property && typeof(View).IsAssignableFrom(property.ReturnType))
                    yield return property;
    }

    /// <summary>Popups open through Mopups, bottom first.</summary>
    static List<Page> Popups() =>
        (PopupNavigation(out var navigation)?.GetProperty("PopupStack")?.GetValue(navigation) as IEnumerable)
            ?.OfType<Page>().ToList() ?? [];

    static System.Type PopupNavigation(out object navigation)
    {
        var instance = System.Type.GetType("Mopups.Services.MopupService, Mopups")?.GetProperty("Instance");
        navigation = instance?.GetValue(null);
        return navigation is null ? null : instance.PropertyType;
    }

    void Walk(Element element, int depth)
    {
        if (element is VisualElement { IsVisible: false })
            return;
        Names(element);
        var (kind, text) = Describe(element);
        if (kind != null)
        {
            _shown.Add(new(element, kind, NameOf(element), text, depth++));
            if (element is ItemsView items)
            {
                Items(items, depth);
                return;
            }
            if (element is ListView list)
            {
                Cells(list, depth);
                return;
            }
        }
        foreach (var child in ((IVisualTreeElement)element).GetVisualChildren())
            if (child is Element childElement)
                Walk(childElement, depth);
    }

    (string Kind, string Text) Describe(Element element) => element switch
    {
        Page => (null, null),
        Label label => ("label", label.FormattedText?.ToString() ?? label.Text),
        Button button => ("button", button.Text + Disabled(button)),
        ImageButton button => ("imagebutton", Source(button.Source) + Disabled(button)),
        RadioButton radio => ("radio", $"{radio.Content} ({(radio.IsChecked ? "on" : "off")})"),
        Entry entry => ("entry", Input(entry, entry.IsPassword)),
        Editor editor => ("editor", Input(editor, false)),
        SearchBar search => ("search", Input(search, false)),
        Picker picker => ("picker", (picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : $"({picker.Title})")
            + $" [{string.Join(" | ", picker.Items)}]"),
        DatePicker date => ("date", string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd}", date.Date)),
        TimePicker time => ("time", string.Format(CultureInfo.InvariantCulture, "{0:hh\\:mm}", time.Time)),
        Switch toggle => ("switch", toggle.IsToggled ? "on" : "off"),
        WebView web => ("web", (web.Source as UrlWebViewSource)?.Url),
        ZXing.Net.Maui.Controls.BarcodeGeneratorView barcode => ("barcode", $"{barcode.Value} ({barcode.Format})"),
        CheckBox check => ("check", check.IsChecked ? "on" : "off"),
        ActivityIndicator { IsRunning: true } => ("busy", null),
        ItemsView or ListView => ("list", null),
        Image image when Tappable(image) || NameOf(image) != null => ("image", Source(image.Source)),
        View view when Tappable(view) => ("tap", null),
        _ => (null, null),
    };

    static string Disabled(VisualElement element) => element.IsEnabled ? "" : " [disabled]";

    static string Input(InputView input, bool password) =>
        string.IsNullOrEmpty(input.Text) ? (input.Placeholder is null ? "" : $"({input.Placeholder})")
        : password ? new string('•', input.Text.Length)
        : input.Text;

    static string Source(ImageSource source) => source switch
    {
        FileImageSource file => file.File,
        UriImageSource uri => uri.Uri?.ToString(),
        FontImageSource font => font.Glyph,
        _ => null,
    };

    void Items(ItemsView list, int depth)
    {
        var items = (list.ItemsSource as IEnumerable)?.Cast<object>().Where(i => i != null).ToList() ?? [];
        _shown[^1] = _shown[^1] with { Text = $"{items.Count} items" };
        if (items.Count == 0 && list.EmptyView is View empty)
        {
            // The platform shows the empty view inside the list, under the list's binding context.
            if (empty.Parent is null)
                list.AddLogicalChild(empty);
            Walk(empty, depth);
        }
        else if (items.Count == 0 && list.EmptyView != null)
            _shown.Add(new(list, "empty", null, list.EmptyView.ToString(), depth));
        var old = _itemViews.GetOrCreateValue(list);
        var views = new Dictionary<object, View>();
        View Draw(object item, DataTemplate template) =>
            views[item] = old.TryGetValue(item, out var view) ? view : ItemView(list, item, template);
        // A grouped list draws each group's header, then the group's items.
        var grouped = list is GroupableItemsView { IsGrouped: true } groupable ? groupable : null;
        var rows = grouped is null ? items : items.SelectMany(group => (group as IEnumerable)?.Cast<object>() ?? []).ToList();
        var headers = grouped is null ? [] : items.ToDictionary(group => (group as IEnumerable)?.Cast<object>().FirstOrDefault() ?? group, ReferenceEqualityComparer.Instance);
        // Every item gets a view and is listed, not only those that fit on the screen, unlike the
        // platform's CollectionView, which makes views only for the rows scrolled into sight.
        for (var i = 0; i < rows.Count; i++)
        {
            if (headers.TryGetValue(rows[i], out var group) && grouped.GroupHeaderTemplate is DataTemplate header)
            {
                _shown.Add(new(list, "group", null, null, depth));
                Walk(Draw(group, header), depth + 1);
            }
            var view = Draw(rows[i], list.ItemTemplate);
            _itemRoots[view] = (list, rows[i], i);
            _shown.Add(new(view, "item", null, (i + 1).ToString(CultureInfo.InvariantCulture), depth));
            Walk(view, depth + 1);
        }
        foreach (var gone in old.Values.Except(views.Values))
            list.RemoveLogicalChild(gone);
        _itemViews.AddOrUpdate(list, views);
    }

    /// <summary>
    /// An item drawn through the list's ItemTemplate, as the platform would draw it: a logical child
    /// of the list, so radio groups and name lookups reach it from the page.
    /// </summary>
    static View ItemView(ItemsView list, object item, DataTemplate template)
    {
        template = template is DataTemplateSelector selector ? selector.SelectTemplate(item, list) : template;
        var content = template?.CreateContent();
        var view = content as View ?? (content as ViewCell)?.View ?? new Label { Text = item.ToString() };
        view.BindingContext = item;
        list.AddLogicalChild(view);
        return view;
    }

    void Cells(ListView list, int depth)
    {
        var cells = list.TemplatedItems;
        _shown[^1] = _shown[^1] with { Text = $"{cells.Count} items" };
        for (var i = 0; i < cells.Count; i++)
        {
            var cell = cells[i];
            _itemRoots[cell] = (list, cell.BindingContext, i);
            _shown.Add(new(cell, "item", null, (i + 1).ToString(CultureInfo.InvariantCulture), depth));
            if (cell is ViewCell { View: View view })
                Walk(view, depth + 1);
            else if (cell is TextCell textCell)
                _shown.Add(new(cell, "label", NameOf(cell), textCell.Text + (textCell.Detail is null ? "" : " / " + textCell.Detail), depth + 1));
        }
    }

    /// <summary>Takes in the x:Names registered in the element's name scope, where it has one.</summary>
    void Names(Element element)
    {
        if (NameScope.GetNameScope(element) is NameScope scope
            && typeof(NameScope).GetField("_values", Any)?.GetValue(scope) is Dictionary<object, string> names)
            foreach (var (value, name) in names)
                _names.TryAdd(value, name);
    }

    string NameOf(Element element) =>
        _names.TryGetValue(element, out var name) ? name : element.StyleId ?? element.AutomationId;

    static bool Tappable(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().Any() || Command(view) != null;

    /// <summary>The Command of a control of the app's own (not MAUI's), run when it is tapped.</summary>
    static ICommand Command(Element element) =>
        element.GetType().Assembly == typeof(View).Assembly ? null
        : element.GetType().GetProperties().FirstOrDefault(p => p.Name == "Command" && typeof(ICommand).IsAssignableFrom(p.PropertyType))
            ?.GetValue(element) as ICommand;

    /// <summary>What the user can reach: the top popup, else the page and the bars around it.</summary>
    Shown Find(string target) => Matches(target).FirstOrDefault() ?? throw new HostException($"nothing named or showing '{target}'");

    /// <summary>What is named or shows the target, best first.</summary>
    List<Shown> Matches(string target)
    {
        Render();
        var reachable = _shown.Skip(_topLayer + 1).Concat(_topLayer > 0 && Popups().Count == 0 ? _shown.Take(_topLayer) : []).ToList();
        return reachable.Where(s => Same(s.Name, target))
            .Concat(reachable.Where(s => s.Text == target))
            .Concat(reachable.Where(s => Same(s.Text, target)))
            // A filled entry still answers to its placeholder, the field's floating title.
            .Concat(reachable.Where(s => s.Element is InputView input && Same(input.Placeholder, target)))
            .Concat(reachable.Where(s => s.Text?.Contains(target.Trim(), StringComparison.OrdinalIgnoreCase) == true)).ToList();
    }

    static bool Same(string a, string b) => a != null && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);

    void TapOn(string target)
    {
        if (_alerts.FirstOrDefault() is Alert alert)
        {
            var button = alert.Buttons.FirstOrDefault(b => Same(b, target))
                ?? throw new HostException($"an alert is open: tap {string.Join(" or ", alert.Buttons)}");
            _alerts.Remove(alert);
            alert.Choose(button);
            return;
        }
        // "TEXT #N": the Nth of those showing the same text, such as the "Ver pasos" of each guide card.
        if (System.Text.RegularExpressions.Regex.Match(target, @"^(.+) #(\d+)$") is { Success: true } nth)
        {
            var text = nth.Groups[1].Value;
            var shown = Matches(text).Where(s => Same(s.Text, text)).Distinct().ElementAtOrDefault(int.Parse(nth.Groups[2].Value) - 1)
                ?? throw new HostException($"no {target} showing");
            if (!Activate(shown.Element, target))
                throw new HostException($"'{target}' does nothing when tapped");
            return;
        }
        // Of two showing the same text, such as a sheet's title and its button, the one that acts takes the tap.
        var matches = Matches(target);
        if (matches.Count == 0)
            throw new HostException($"nothing named or showing '{target}'");
        foreach (var match in matches)
            if (Activate(match.Element, target))
                return;
        throw new HostException($"'{target}' does nothing when tapped");
    }

    /// <summary>A tap lands on the element and goes up to the first one that handles it.</summary>
    bool Activate(Element element, string target)
    {
        for (var at = element; at != null && at is not Page; at = at.Parent)
        {
            if (at is VisualElement { IsEnabled: false })
                throw new HostException($"'{target}' is disabled");
            switch (at)
            {
                case Button or ImageButton:
                    var button = (IButton)at;
                    button.Pressed();
                    button.Released();
                    button.Clicked();
                    return true;
                case RadioButton radio:
                    radio.IsChecked = true;
                    return true;
                case CheckBox check:
                    check.IsChecked = !check.IsChecked;
                    return true;
                case Switch toggle:
                    toggle.IsToggled = !toggle.IsToggled;
                    return true;
            }
            if (at is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() is { Count: > 0 } taps)
            {
                var send = typeof(TapGestureRecognizer).GetMethod("SendTapped", Any);
                // One tap fires the recognizers that want a single tap. Where there are none, it
                // fires those that want two or more, which on a phone need that many taps.
                foreach (var tap in taps.Any(t => t.NumberOfTapsRequired <= 1) ? taps.Where(t => t.NumberOfTapsRequired <= 1) : taps)
                    send.Invoke(tap, [view, null]);
                return true;
            }
            if (Command(at) is ICommand command)
            {
                var parameter = at.GetType().GetProperties().FirstOrDefault(p => p.Name == "CommandParameter")?.GetValue(at);
                if (command.CanExecute(parameter))
                    command.Execute(parameter);
                return true;
            }
            if (_itemRoots.TryGetValue(at, out var row))
            {
                Select(row.List, row.Item, row.Index, at);
                return true;
            }
        }
        return false;
    }

    static void Select(Element list, object item, int index, Element root)
    {
        switch (list)
        {
            case SelectableItemsView { SelectionMode: SelectionMode.Single } single:
                single.SelectedItem = item;
                break;
            case SelectableItemsView { SelectionMode: SelectionMode.Multiple } multiple:
                if (!multiple.SelectedItems.Remove(item))
                    multiple.SelectedItems.Add(item);
                break;
            case ListView listView:
                listView.NotifyRowTapped(index, (Cell)root);
                break;
            default:
                throw new HostException("the list's items can't be chosen");
        }
    }

    void TypeInto(Element element, string text)
    {
        // A field's title names it: the entry is the nearest one in the title's control.
        InputView input = null;
        for (var at = element; input == null && at != null && at is not Page; at = at.Parent)
            input = at as InputView ?? Descendants(at).OfType<InputView>().FirstOrDefault(v => _shown.Any(s => s.Element == v));
        if (input == null)
            throw new HostException("there is nothing to type into");
        if (!input.IsEnabled || input.IsReadOnly)
            throw new HostException("the entry is read-only");
        var view = (IView)input;
        view.IsFocused = true;
        // The whole text arrives as one change, so TextChanged fires once, where typing on a phone
        // raises it again and again as the text grows.
        input.Text = text;
        view.IsFocused = false;
    }

    static IEnumerable<Element> Descendants(Element element) =>
        ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>().SelectMany(c => Descendants(c).Prepend(c));

    void PickIn(Shown shown, string item)
    {
        switch (shown.Element)
        {
            case Picker picker:
                var index = picker.Items.ToList().FindIndex(i => Same(i, item));
                if (index < 0)
                    index = picker.Items.ToList().FindIndex(i => i?.Contains(item, StringComparison.OrdinalIgnoreCase) == true);
                picker.SelectedIndex = index >= 0 ? index : throw new HostException($"no item '{item}' in {string.Join(" | ", picker.Items)}");
                break;
            case DatePicker date:
                date.Date = DateTime.Parse(item, CultureInfo.InvariantCulture);
                break;
            case TimePicker time:
                time.Time = TimeSpan.Parse(item, CultureInfo.InvariantCulture);
                break;
            case ItemsView or ListView:
                var rows = _shown.Skip(_shown.IndexOf(shown) + 1).TakeWhile(s => s.Depth > shown.Depth).ToList();
                var row = rows.FirstOrDefault(s => Same(s.Text, item) && s.Kind != "item")
                    ?? rows.FirstOrDefault(s => s.Text?.Contains(item, StringComparison.OrdinalIgnoreCase) == true && s.Kind != "item")
                    ?? throw new HostException($"no item '{item}' in the list");
                if (!Activate(row.Element, item))
                    throw new HostException($"'{item}' does nothing when tapped");
                break;
            default:
                // A field's title names it: the picker is the nearest one after the title in the title's control.
                for (var at = shown.Element.Parent; at != null && at is not Page; at = at.Parent)
                    if (Descendants(at).SkipWhile(v => v != shown.Element).OfType<Picker>().FirstOrDefault(v => v.IsVisible) is Picker titled)
                    {
                        PickIn(shown with { Element = titled }, item);
                        return;
                    }
                throw new HostException($"'{shown.Name}' is not a picker or list");
        }
    }

    async Task GoBack()
    {
        if (_alerts.FirstOrDefault() is Alert alert)
        {
            _alerts.Remove(alert);
            alert.Choose(null);
            return;
        }
        if (Popups().LastOrDefault() is Page popup)
        {
            if (!popup.SendBackButtonPressed() && PopupNavigation(out var navigation) is System.Type type)
                await (Task)type.GetMethod("PopAsync").Invoke(navigation, [true]);
            return;
        }
        var page = _window.Navigation.ModalStack.LastOrDefault() ?? _window.Page;
        if (!page.SendBackButtonPressed())
        {
            Print("[phone] back: the app goes to the background");
            ((IWindow)_window).Deactivated();
            ((IWindow)_window).Stopped();
        }
    }
}
