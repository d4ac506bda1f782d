// Stand-in for the phone's screen and touch (Android and the phone are not here): the device's part of the
// Android platform stand-in. It shows the app's top page as text and takes touches, from standard input (Run)
// or from tests in-process (Tap, Type, Item, Back, Map, Gps, Push, Pick, Wait, Render).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Services;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.AvatarView;
using Syncfusion.XForms.Buttons;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Forms.Internals;
using Map = Xamarin.Forms.GoogleMaps.Map;
using SfPicker = Syncfusion.SfPicker.XForms.SfPicker;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The device's screen. After each step it shows the top popup, else the top modal page, else the main page
    /// (a NavigationPage's current page): the title, then what is visible in tree order, numbered: labels, buttons,
    /// entries, check boxes, images, web views, the map, list items, toolbar items and tappable elements; then open
    /// pickers, toasts and dialogs (the system's too, e.g. its permission dialog), and the notification bar. Every touch
    /// runs on the app's main thread, then waits until the screen settles; the command loop also prints what the app
    /// handed to other apps.
    /// </summary>
    public sealed class Screen
    {
        sealed class Target
        {
            public Element Element;
            public string Text;
            public SfListView List;
            public int Row = -1;
            public Span Span;
            public Label SpanLabel;
            public string DialogButton;
            public Notice Notice;
        }

        // a notification in the notification bar
        sealed class Notice
        {
            public string Id;
            public string Title;
            public string Message;
            public Action Open;
        }

        sealed class Dialog
        {
            public string Title;
            public string Message;
            public string[] Buttons;
            public TaskCompletionSource<string> Answer;
        }

        static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> MadeViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();

        // longest time a step waits for the screen to settle
        const int SettleTimeoutMs = 10000;

        // how long the screen stays the same before a step counts as settled
        const int StableMs = 300;

        readonly object _gate = new object();
        readonly List<Dialog> _dialogs = new List<Dialog>();
        readonly List<Notice> _notices = new List<Notice>();
        List<Target> _targets = new List<Target>();
        List<Target> _items = new List<Target>();
        Application _application;
        Activity _activity;
        Element _drawn;
        SfPicker _picker;
        int[] _handed = new int[3];
        string _clipboard;
        string _toast;
        DateTime _toastUntil;

        Screen()
        {
            DeviceState.PermissionDialog = AskPermission;
        }

        public static Screen Current { get; } = new Screen();

        /// <summary>Set by the app's start: delivers a push message (its data) to the app, which is in the foreground
        /// while the screen shows it; called on the main thread.</summary>
        public static Action<IDictionary<string, string>> PushReceived { get; set; }


        /// <summary>The text shown after the last step.</summary>
        public string Text { get; private set; } = "";

        internal void Show(Application application, Activity activity)
        {
            _application = application;
            _activity = activity;
        }

        // what the platform shows on top of the app

        /// <summary>A toast: shown for the given time (or until HideToast).</summary>
        public void ShowToast(string text, int durationMs = 3500)
        {
            lock (_gate)
            {
                _toast = text;
                _toastUntil = DateTime.UtcNow.AddMilliseconds(durationMs);
            }
        }

        public void HideToast()
        {
            lock (_gate)
                _toast = null;
        }

        /// <summary>A system dialog: the task ends with the text of the button tapped (null: closed with back).</summary>
        public Task<string> ShowDialog(string title, string message, params string[] buttons)
        {
            var dialog = new Dialog { Title = title, Message = message, Buttons = buttons, Answer = new TaskCompletionSource<string>() };
            lock (_gate)
                _dialogs.Add(dialog);
            return dialog.Answer.Task;
        }

        /// <summary>The notification bar: the notification shows (in place of one with the same id) until it is tapped,
        /// which removes it and runs open on the main thread, or until it is removed.</summary>
        public void ShowNotification(string id, string title, string message, Action open = null)
        {
            lock (_gate)
            {
                _notices.RemoveAll(n => n.Id == id);
                _notices.Add(new Notice { Id = id, Title = title, Message = message, Open = open });
            }
        }

        public void RemoveNotification(string id)
        {
            lock (_gate)
                _notices.RemoveAll(n => n.Id == id);
        }

        // the system asks the user for permissions the app requested (Android's dialog)
        async Task<bool?> AskPermission(string[] permissions)
        {
            var what = permissions.Select(p => p.Substring(p.LastIndexOf('.') + 1)).Select(p =>
                p.Contains("LOCATION") ? "access this device's location" : p == "CAMERA" ? "take pictures and record video"
                : p == "READ_CONTACTS" ? "access your contacts" : p == "POST_NOTIFICATIONS" ? "send you notifications"
                : p.Contains("MEDIA") || p.Contains("STORAGE") ? "access photos and media on this device" : p);
            var answer = await ShowDialog(DeviceState.AppName, "Allow " + DeviceState.AppName + " to " + string.Join(" and ", what.Distinct()) + "?", "Allow", "Deny");
            return answer == null ? (bool?)null : answer == "Allow";
        }

        // touches (from the host thread; each waits until the screen settles)

        /// <summary>Taps the element numbered n in the last rendering (a plain label passes the touch to the tappable
        /// element holding it).</summary>
        public string Tap(int n) => Touch(() => TapTarget(Numbered(_targets, n)));

        /// <summary>Taps the numbered element whose text is the given text (else the first that contains it).</summary>
        public string Tap(string text)
        {
            var target = Find(text);
            return Touch(() => TapTarget(target));
        }

        /// <summary>Types the text into the entry numbered n (it replaces the entry's text).</summary>
        public string Type(int n, string text) => Touch(() =>
        {
            var target = Numbered(_targets, n);
            if (!(target.Element is InputView input))
                throw new InvalidOperationException($"[{n}] is not an entry.");
            input.Text = text;
        });

        /// <summary>Taps list item n (numbered across the lists on screen, in order).</summary>
        public string Item(int n) => Touch(() =>
        {
            var target = Numbered(_items, n);
            TapTarget(target);
        });

        /// <summary>The back key: a dialog closes, a popup closes unless it takes the key, else the activity gets it.</summary>
        public string Back() => Touch(() =>
        {
            Dialog dialog;
            lock (_gate)
                dialog = _dialogs.LastOrDefault();
            if (dialog != null)
            {
                Answer(dialog, null);
                return;
            }
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup != null)
            {
                if (!popup.SendBackButtonPressed())
                    PopupNavigation.Instance.PopAsync();
                return;
            }
            Top()?.OnBackPressed();
        });

        /// <summary>The user drags the map on screen to this centre.</summary>
        public string Map(double latitude, double longitude) => Touch(() =>
        {
            var map = Visible().OfType<Map>().FirstOrDefault() ?? throw new InvalidOperationException("No map on screen.");
            map.MoveCameraByUser(new Position(latitude, longitude));
        });

        /// <summary>The phone's location service now reports this fix.</summary>
        public string Gps(double latitude, double longitude) => Touch(() => DeviceState.Location = new Location(latitude, longitude));

        /// <summary>The location service (GPS) is switched on or off in the phone's settings.</summary>
        public string LocationService(bool on) => Touch(() => DeviceState.LocationServiceEnabled = on);

        /// <summary>The phone's network is switched on or off.</summary>
        public string Network(bool on) => Touch(() => DeviceState.NetworkAccess = on ? NetworkAccess.Internet : NetworkAccess.None);

        /// <summary>The photo (a file; null: none, the user cancels) that the next gallery or camera pick returns.</summary>
        public string Photo(string path)
        {
            if (path != null && !File.Exists(path))
                throw new InvalidOperationException("No such file: " + path);
            DeviceState.PhotoToPick = path == null ? null : Path.GetFullPath(path);
            return Render();
        }

        /// <summary>Turns the open picker's columns to these values (one a column, as shown).</summary>
        public string Pick(params string[] values) => Touch(() =>
        {
            var picker = _picker ?? throw new InvalidOperationException("No picker is open.");
            var columns = Columns(picker);
            if (columns == null)
            {
                picker.SelectedItem = Choose(picker.ItemsSource as IEnumerable, values.Single());
                return;
            }
            if (values.Length != columns.Count)
                throw new InvalidOperationException($"The picker has {columns.Count} columns.");
            picker.SelectedItem = new ObservableCollection<object>(columns.Select((c, i) => Choose(c, values[i])));
        });

        static object Choose(IEnumerable items, string value) =>
            items?.Cast<object>().FirstOrDefault(item => string.Equals(item?.ToString(), value, StringComparison.OrdinalIgnoreCase))
            ?? throw new InvalidOperationException($"The picker has no \"{value}\".");

        // a picker of several columns has a collection of columns as its ItemsSource; null: one column
        static List<IEnumerable> Columns(SfPicker picker)
        {
            var items = (picker.ItemsSource as IEnumerable)?.Cast<object>().ToList();
            return items != null && items.Count > 0 && items.All(i => i is IEnumerable && !(i is string))
                ? items.Cast<IEnumerable>().ToList() : null;
        }

        /// <summary>A push message arrives (a JSON object; its values become the message's data).</summary>
        public string Push(string json) => Touch(() =>
        {
            var data = new Dictionary<string, string>();
            using (var document = JsonDocument.Parse(json))
                foreach (var property in document.RootElement.EnumerateObject())
                    data[property.Name] = property.Value.ValueKind == JsonValueKind.String ? property.Value.GetString() : property.Value.GetRawText();
            var handler = PushReceived ?? throw new InvalidOperationException("The app takes no push messages (Screen.PushReceived is not set).");
            handler(data);
        });

        /// <summary>Lets the time pass (timers fire, replies arrive), then shows the screen.</summary>
        public string Wait(int milliseconds)
        {
            MainThread.RunFor(milliseconds);
            return Settle();
        }

        /// <summary>Waits until the screen shows the text; false when it does not within the time.</summary>
        public bool WaitFor(string text, int timeoutMs = 10000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!Render().Contains(text))
            {
                if (DateTime.UtcNow > deadline)
                    return false;
                MainThread.RunFor(100);
            }
            return true;
        }

        /// <summary>Shows the screen as it is now (and numbers its elements for the next touch).</summary>
        public string Render()
        {
            string text = null;
            MainThread.InvokeOnMainThreadAsync(() => text = Draw()).GetAwaiter().GetResult();
            return Text = text;
        }

        /// <summary>The command loop: one command a line (tap N|"text", type N text, item N, back, map LAT LNG,
        /// gps LAT LNG, gps on|off, network on|off, permission NAME allow|deny|ask, photo [PATH], pick V1 V2 .., push JSON,
        /// wait MS, show, quit); the screen is written after each, then what the app handed to other apps meanwhile.</summary>
        public void Run(TextReader input, TextWriter output)
        {
            Step(output, Settle);
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                    continue;
                var space = line.IndexOf(' ');
                var command = space < 0 ? line : line.Substring(0, space);
                var rest = space < 0 ? "" : line.Substring(space + 1).Trim();
                if (command == "quit")
                    break;
                Step(output, () => Command(command, rest));
            }
        }

        // a step that fails (a bad command, or the app's own error) is reported, and the screen shown as it is
        void Step(TextWriter output, Func<string> step)
        {
            try
            {
                output.WriteLine(step());
            }
            catch (Exception e)
            {
                output.WriteLine("error: " + (e is AggregateException a ? string.Join("; ", a.InnerExceptions.Select(x => x.GetType().Name + ": " + x.Message)) : e.Message));
                output.WriteLine(Render());
            }
            output.Write(Handed());
        }

        /// <summary>What the app handed to other apps since the last call: opened pages and URIs (settings, store
        /// pages, maps), dialled numbers, shares and the clipboard.</summary>
        public string Handed()
        {
            var text = new StringBuilder();
            var lists = new[] { DeviceState.OpenedUris, DeviceState.DialedNumbers, DeviceState.Shared.Select(r => string.Join(" ", new[] { r.Title, r.Subject, r.Text, r.Uri }.Where(x => !string.IsNullOrEmpty(x)))).ToList() };
            var names = new[] { "opened", "dialled", "shared" };
            for (var i = 0; i < lists.Length; i++)
            {
                foreach (var value in lists[i].Skip(_handed[i]).ToList())
                    text.AppendLine(names[i] + ": \"" + value + "\"");
                _handed[i] = lists[i].Count;
            }
            if (DeviceState.ClipboardText != _clipboard)
                text.AppendLine("copied: \"" + (_clipboard = DeviceState.ClipboardText) + "\"");
            return text.ToString();
        }

        string Command(string command, string rest)
        {
            var words = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (command)
            {
                case "tap":
                    return rest.StartsWith("\"") ? Tap(rest.Trim('"')) : Tap(int.Parse(rest));
                case "type":
                    var space = rest.IndexOf(' ');
                    return Type(int.Parse(space < 0 ? rest : rest.Substring(0, space)), space < 0 ? "" : rest.Substring(space + 1));
                case "item":
                    return Item(int.Parse(rest));
                case "back":
                    return Back();
                case "map":
                    return Map(Number(words[0]), Number(words[1]));
                case "gps" when words.Length == 1:
                    return LocationService(OnOff(words[0]));
                case "gps":
                    return Gps(Number(words[0]), Number(words[1]));
                case "network":
                    return Network(OnOff(rest));
                case "permission":
                    DeviceState.SetPermission(words[1] == "allow" ? PermissionStatus.Granted : words[1] == "deny" ? PermissionStatus.Denied : PermissionStatus.Unknown,
                        "android.permission." + words[0].ToUpperInvariant());
                    return Render();
                case "photo":
                    return Photo(rest.Length == 0 ? null : rest.Trim('"'));
                case "pick":
                    return Pick(Regex.Matches(rest, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray());
                case "push":
                    return Push(rest);
                case "wait":
                    return Wait(int.Parse(rest));
                case "show":
                    return Render();
                default:
                    throw new InvalidOperationException("Unknown command: " + command);
            }
        }

        static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);

        static bool OnOff(string text) => text == "on" || (text == "off" ? false : throw new InvalidOperationException("Say on or off."));

        string Touch(Action touch)
        {
            if (_targets.Count == 0 && _items.Count == 0)
                Render();
            MainThread.InvokeOnMainThreadAsync(touch).GetAwaiter().GetResult();
            return Settle();
        }

        /// <summary>Waits until the main thread is idle and the screen stops changing for a moment.</summary>
        string Settle()
        {
            MainThread.RunUntilIdle(SettleTimeoutMs);
            var deadline = DateTime.UtcNow.AddMilliseconds(SettleTimeoutMs);
            var last = Render();
            var stableSince = DateTime.UtcNow;
            while (DateTime.UtcNow < deadline && DateTime.UtcNow - stableSince < TimeSpan.FromMilliseconds(StableMs))
            {
                MainThread.RunFor(50);
                var now = Render();
                if (now != last)
                {
                    last = now;
                    stableSince = DateTime.UtcNow;
                }
            }
            return last;
        }

        static Target Numbered(List<Target> targets, int n)
        {
            if (n < 1 || n > targets.Count)
                throw new InvalidOperationException($"There is no [{n}] on screen.");
            return targets[n - 1];
        }

        // the user looks for the text until it shows (at most as long as a step settles)
        Target Find(string text)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(SettleTimeoutMs);
            while (true)
            {
                Render();
                var target = _targets.FirstOrDefault(t => string.Equals(t.Text, text, StringComparison.OrdinalIgnoreCase))
                             ?? _targets.FirstOrDefault(t => t.Text != null && t.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
                if (target != null)
                    return target;
                if (DateTime.UtcNow > deadline)
                    throw new InvalidOperationException($"Nothing on screen reads \"{text}\".");
                MainThread.RunFor(100);
            }
        }

        Activity Top() => ActivityThread.Activities.LastOrDefault(a => !a.IsFinishing);

        // a touch on one element: dialogs' buttons answer, buttons click, tap gestures fire, check boxes flip,
        // list rows are tapped through their list; anything else passes the touch to the element holding it
        void TapTarget(Target target)
        {
            if (target.Notice != null)
            {
                RemoveNotification(target.Notice.Id);
                target.Notice.Open?.Invoke();
                return;
            }
            if (target.DialogButton != null)
            {
                Dialog dialog;
                lock (_gate)
                    dialog = _dialogs.LastOrDefault();
                Answer(dialog, target.DialogButton);
                return;
            }
            if (target.Span != null)
            {
                foreach (var tap in target.Span.GestureRecognizers.OfType<TapGestureRecognizer>())
                    tap.SendTapped(target.SpanLabel);
                return;
            }
            if (target.List != null)
            {
                target.List.TapItem(target.Row);
                return;
            }
            for (var element = target.Element; element != null; element = element.Parent)
            {
                if (element is VisualElement visual && !visual.IsEnabled)
                    throw new InvalidOperationException("It is disabled.");
                if (Touch(element))
                    return;
                var list = element.Parent as SfListView;
                var row = list?.ItemViews.ToList().IndexOf(element) ?? -1;
                if (row >= 0)
                {
                    list.TapItem(row);
                    return;
                }
            }
            throw new InvalidOperationException("Nothing there takes a tap.");
        }

        static bool Touch(Element element)
        {
            switch (element)
            {
                case Button button:
                    button.SendClicked();
                    return true;
                case CheckBox checkBox:
                    checkBox.IsChecked = !checkBox.IsChecked;
                    return true;
                case RadioButton radio:
                    radio.IsChecked = true;
                    return true;
                case InputView input:
                    input.Focus();
                    return true;
                case MenuItem menuItem:
                    menuItem.Activate();
                    return true;
                case SwipeItemView swipeItem:
                    swipeItem.OnInvoked();
                    return true;
            }
            var taps = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps != null && taps.Count > 0)
            {
                foreach (var tap in taps)
                    tap.SendTapped((View)element);
                return true;
            }
            if (element is ToggleButton toggle)
            {
                toggle.IsChecked = !toggle.IsChecked;
                return true;
            }
            return false;
        }

        void Answer(Dialog dialog, string button)
        {
            lock (_gate)
                _dialogs.Remove(dialog);
            dialog.Answer.TrySetResult(button);
        }

        // drawing

        Element TopPage(out string header)
        {
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup != null)
            {
                header = "popup " + popup.GetType().Name;
                return popup;
            }
            var main = _application?.MainPage;
            var modal = main?.Navigation.ModalStack.LastOrDefault();
            Page page = modal ?? main;
            while (page is NavigationPage navigation && navigation.CurrentPage != null)
                page = navigation.CurrentPage;
            header = page?.GetType().Name;
            return page;
        }

        IEnumerable<Element> Visible()
        {
            var root = TopPage(out _);
            return root == null ? Enumerable.Empty<Element>() : Walk(root);
        }

        static IEnumerable<Element> Walk(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                yield break;
            yield return element;
            foreach (var child in element.LogicalChildren.ToList())
                foreach (var e in Walk(child))
                    yield return e;
        }

        string Draw()
        {
            var targets = new List<Target>();
            var items = new List<Target>();
            var text = new StringBuilder();
            if (Top() == null && _activity != null)
            {
                text.AppendLine("(the app is closed)");
            }
            else
            {
                var page = _drawn = TopPage(out var header);
                if (page == null)
                {
                    text.AppendLine("(no page)");
                }
                else
                {
                    LayOut(page);
                    var title = (page as Page)?.Title;
                    text.AppendLine("== " + header + " ==");
                    if (!string.IsNullOrEmpty(title))
                        text.AppendLine("title \"" + title + "\"");
                    _picker = null;
                    DrawTree(page, 0, false, text, targets, items);
                    if (_picker != null)
                        DrawPicker(_picker, text, targets, items);
                }
            }
            lock (_gate)
            {
                if (_toast != null && DateTime.UtcNow < _toastUntil)
                    text.AppendLine("toast: \"" + _toast + "\"");
                var dialog = _dialogs.LastOrDefault();
                if (dialog != null)
                {
                    text.AppendLine("dialog: \"" + dialog.Title + "\" " + dialog.Message);
                    foreach (var button in dialog.Buttons)
                        Line(text, targets, new Target { DialogButton = button, Text = button }, 1, "[button] \"" + button + "\"");
                }
                foreach (var notice in _notices)
                    Line(text, targets, new Target { Notice = notice, Text = notice.Title }, 0, "notification \"" + notice.Title + "\" " + notice.Message);
            }
            _targets = targets;
            _items = items;
            return text.ToString();
        }

        // the phone lays out what it shows: an element shown for the first time gets its bounds (the screen's width,
        // its requested size or a row's height), so that its SizeChanged handlers run as on a phone
        static void LayOut(Element page)
        {
            var width = DeviceState.Display.Width / DeviceState.Display.Density;
            foreach (var visual in Walk(page).OfType<VisualElement>().Where(v => v.Width < 0).ToList())
                visual.Layout(new Rectangle(0, 0, visual.WidthRequest > 0 ? visual.WidthRequest : width, visual.HeightRequest > 0 ? visual.HeightRequest : 48));
        }

        static void Line(StringBuilder text, List<Target> targets, Target target, int depth, string what)
        {
            targets.Add(target);
            text.Append(new string(' ', depth * 2)).Append('[').Append(targets.Count).Append("] ").AppendLine(what);
        }

        // an open picker is a dialog over the page (also when the picker itself is not visible in the page)
        void DrawPicker(SfPicker picker, StringBuilder text, List<Target> targets, List<Target> items)
        {
            text.AppendLine("picker" + (string.IsNullOrEmpty(picker.HeaderText) ? "" : " \"" + picker.HeaderText + "\"") + " (pick V1 V2 ..):");
            var columns = Columns(picker);
            var selected = columns != null ? (picker.SelectedItem as IList)?.Cast<object>().ToList() : new List<object> { picker.SelectedItem };
            columns ??= new List<IEnumerable> { picker.ItemsSource as IEnumerable };
            var headers = (picker.ColumnHeaderText as IEnumerable)?.Cast<object>().ToList();
            for (var i = 0; i < columns.Count; i++)
            {
                var values = columns[i]?.Cast<object>().Select(v => v?.ToString()).ToList() ?? new List<string>();
                var shown = values.Count <= 15 ? values : values.Take(3).Concat(new[] { "…" }).Concat(values.Skip(values.Count - 2)).ToList();
                text.AppendLine("  column" + (headers != null && i < headers.Count && !(picker.ColumnHeaderText is string) ? " \"" + headers[i] + "\"" : " " + (i + 1)) + ": "
                                + string.Join(" | ", shown) + (values.Count > 15 ? " (" + values.Count + ")" : "")
                                + "; selected \"" + (selected != null && i < selected.Count ? selected[i] : null) + "\"");
            }
            foreach (var child in picker.LogicalChildren.ToList())
                DrawTree(child, 1, false, text, targets, items);
        }

        // inside a tappable element, plain text and images are part of its own line
        void DrawTree(Element element, int depth, bool inTappable, StringBuilder text, List<Target> targets, List<Target> items)
        {
            if (element is SfPicker openPicker && openPicker.IsOpen)
            {
                _picker = openPicker;
                return;
            }
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            if (element is GestureRecognizer || element is Page && element != _drawn)
                return;
            var tappable = element is SwipeItemView || !(element is Button) && !(element is Label) && (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().Any() == true;
            var disabled = element is VisualElement v && !v.IsEnabled ? " (disabled)" : "";
            string what = null;
            string plain = null;
            switch (element)
            {
                case Label label:
                    var labelText = LabelText(label);
                    if (!string.IsNullOrWhiteSpace(labelText))
                    {
                        if (label.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                            what = "(tap) \"" + labelText + "\"";
                        else
                            plain = "\"" + labelText + "\"";
                    }
                    break;
                case Button button:
                    what = "[button] \"" + button.Text + "\"";
                    break;
                case InputView input:
                    var shown = (element as Entry)?.IsPassword == true && !string.IsNullOrEmpty(input.Text) ? new string('*', input.Text.Length) : input.Text;
                    what = "[entry] \"" + shown + "\"" + (string.IsNullOrEmpty(input.Placeholder) ? "" : " (placeholder \"" + input.Placeholder + "\")");
                    break;
                case CheckBox checkBox:
                    what = (checkBox.IsChecked ? "[x]" : "[ ]") + " check box";
                    break;
                case RadioButton radio:
                    what = (radio.IsChecked ? "(o) " : "( ) ") + "\"" + radio.Content + "\"";
                    break;
                case ToggleButton toggle:
                    what = (toggle.IsChecked ? "(o) " : "( ) ") + "\"" + toggle.Text + "\"";
                    break;
                case Image image when image.Source != null:
                    plain = "image \"" + image.Source + "\"";
                    break;
                case CachedImage cached when cached.Source != null:
                    plain = "image \"" + cached.Source + "\"";
                    break;
                case SfAvatarView avatar when avatar.ImageSource != null:
                    plain = "image \"" + avatar.ImageSource + "\"";
                    break;
                case ActivityIndicator indicator when indicator.IsRunning:
                    plain = "(busy)";
                    break;
                case WebView web:
                    what = "web \"" + web.Source + "\"";
                    break;
                case MenuItem menuItem:
                    what = "[toolbar] \"" + (menuItem.IconImageSource is FontImageSource icon ? Glyphs(icon.Glyph) : menuItem.IconImageSource?.ToString()) + "\"";
                    break;
                case Map map:
                    var centre = map.CameraPosition?.Target;
                    what = "map" + (centre == null ? "" : " centre " + Coordinates(centre.Value) + " zoom " + map.CameraPosition.Zoom.ToString(CultureInfo.InvariantCulture))
                           + string.Concat(map.Pins.Select(p => "; pin \"" + p.Label + "\" " + Coordinates(p.Position)));
                    break;
            }
            if (tappable && what == null)
                what = "(tap) \"" + string.Join(" | ", Texts(element)) + "\"";
            if (what != null)
            {
                Line(text, targets, new Target { Element = element, Text = TargetText(element, what) }, depth, what + disabled);
                depth++;
            }
            else if (plain != null && !inTappable)
            {
                Line(text, targets, new Target { Element = element, Text = TargetText(element, plain) }, depth, plain);
            }
            if (element is Label withSpans && withSpans.FormattedText != null)
            {
                foreach (var span in withSpans.FormattedText.Spans.Where(s => s.GestureRecognizers.OfType<TapGestureRecognizer>().Any()))
                    Line(text, targets, new Target { Span = span, SpanLabel = withSpans, Text = span.Text }, depth + 1, "(tap) \"" + span.Text + "\"");
                return;
            }
            if (element is ItemsView itemsView)
            {
                foreach (var view in ItemViews(itemsView).Where(v => v.IsVisible))
                {
                    var item = new Target { Element = view, Text = string.Join(" | ", Texts(view)) };
                    items.Add(item);
                    Line(text, targets, item, depth, "item " + items.Count + ": \"" + item.Text + "\"");
                    foreach (var part in view.LogicalChildren.ToList())
                        DrawTree(part, depth + 1, true, text, targets, items);
                }
                return;
            }
            if (element is SfListView list)
            {
                var rows = list.ItemViews.ToList();
                foreach (var child in element.LogicalChildren.ToList())
                {
                    var row = rows.IndexOf(child);
                    if (row < 0 || child is VisualElement hidden && !hidden.IsVisible)
                    {
                        DrawTree(child, depth, inTappable, text, targets, items);
                        continue;
                    }
                    var item = new Target { Element = child, List = list, Row = row, Text = string.Join(" | ", Texts(child)) };
                    items.Add(item);
                    Line(text, targets, item, depth, "item " + items.Count + ": \"" + item.Text + "\"");
                    foreach (var part in child.LogicalChildren.ToList())
                        DrawTree(part, depth + 1, true, text, targets, items);
                }
                return;
            }
            foreach (var child in element.LogicalChildren.ToList())
                DrawTree(child, depth, inTappable || tappable, text, targets, items);
        }

        // an ItemsView (CarouselView) builds no views itself: the screen makes one per item from ItemTemplate, with the
        // item as BindingContext, and keeps it in the ItemsView's tree while the item is there
        static List<View> ItemViews(ItemsView itemsView)
        {
            var made = MadeViews.GetValue(itemsView, _ => new Dictionary<object, View>());
            var items = itemsView.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            foreach (var gone in made.Keys.Where(item => !items.Contains(item)).ToList())
            {
                made[gone].Parent = null;
                made.Remove(gone);
            }
            var views = new List<View>();
            if (itemsView.ItemTemplate == null)
                return views;
            foreach (var item in items)
            {
                if (!made.TryGetValue(item, out var view))
                {
                    view = (View)itemsView.ItemTemplate.CreateContent(item, itemsView);
                    view.BindingContext = item;
                    view.Parent = itemsView;
                    made[item] = view;
                }
                views.Add(view);
            }
            return views;
        }

        static string TargetText(Element element, string what)
        {
            switch (element)
            {
                case Label label:
                    return LabelText(label);
                case Button button:
                    return button.Text;
                case InputView input:
                    return string.IsNullOrEmpty(input.Text) ? input.Placeholder : input.Text;
                case ToggleButton toggle:
                    return toggle.Text;
                case RadioButton radio:
                    return radio.Content?.ToString();
            }
            var texts = Texts(element).ToList();
            return texts.Count > 0 ? string.Join(" | ", texts) : what;
        }

        static string LabelText(Label label) => Glyphs(label.FormattedText != null ? label.FormattedText.ToString() : label.Text);

        // an icon font's glyph (a private-use character) is shown by its code, e.g. <f078>
        static string Glyphs(string text)
        {
            if (text == null || !text.Any(c => c >= '\uE000' && c <= '\uF8FF'))
                return text;
            return string.Concat(text.Select(c => c >= '\uE000' && c <= '\uF8FF' ? "<" + ((int)c).ToString("x4") + ">" : c.ToString()));
        }

        // the visible text of an element and what it holds
        static IEnumerable<string> Texts(Element element)
        {
            foreach (var e in Walk(element))
            {
                string text = null;
                switch (e)
                {
                    case Label label:
                        text = LabelText(label);
                        break;
                    case Button button:
                        text = button.Text;
                        break;
                    case InputView input:
                        text = input.Text;
                        break;
                    case ToggleButton toggle:
                        text = toggle.Text;
                        break;
                    case Image image when image.Source != null:
                        text = "image " + image.Source;
                        break;
                    case CachedImage cached when cached.Source != null:
                        text = "image " + cached.Source;
                        break;
                    case SfAvatarView avatar when avatar.ImageSource != null:
                        text = "image " + avatar.ImageSource;
                        break;
                }
                if (!string.IsNullOrWhiteSpace(text))
                    yield return text;
            }
        }

        static string Coordinates(Position position) =>
            position.Latitude.ToString("0.######", CultureInfo.InvariantCulture) + "," + position.Longitude.ToString("0.######", CultureInfo.InvariantCulture);
    }
}
