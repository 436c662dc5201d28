// A stand-in for the Android API: the device's commands and its screen, as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Android.App;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android.Host
{
	public sealed partial class Device
	{
		// Runs one command line on the UI thread and returns the screen after it.
		public string Run(string command)
		{
			var parts = command.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			string error = null;
			try
			{
				switch (parts.Length == 0 ? "screen" : parts[0])
				{
					case "wait":
						Thread.Sleep((int)(double.Parse(parts[1], CultureInfo.InvariantCulture) * 1000));
						break;
					case "until":
						if (!WaitFor(command.Trim().Substring(5).Trim()))
							error = "timeout: no " + command.Trim().Substring(5).Trim();
						break;
					case "quit":
						Stop();
						return "";
					default:
						Invoke(() => Execute(parts));
						break;
				}
			}
			catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is IndexOutOfRangeException || e is FormatException)
			{
				error = e.Message;
			}
			catch (Exception e)
			{
				Crash(e);
			}
			var screen = Screen();
			// Each toast appears in only one returned screen and is then cleared, not kept for a
			// set time as on Android. Crashes are likewise reported once.
			lock (toasts)
				toasts.Clear();
			lock (crashes)
				crashes.Clear();
			return error == null ? screen : "error: " + error + "\n" + screen;
		}

		// Waits up to the given seconds until the screen shows the text.
		public bool WaitFor(string text, int seconds = 30)
		{
			var end = DateTime.UtcNow.AddSeconds(seconds);
			while (true)
			{
				if (Screen().Contains(text))
					return true;
				if (DateTime.UtcNow > end)
					return false;
				Thread.Sleep(100);
			}
		}

		void Execute(string[] parts)
		{
			string arg = parts.Length > 1 ? parts[1] : null;
			string rest = parts.Length > 2 ? parts[2] : "";
			var top = TopActivity;
			switch (parts[0])
			{
				case "screen":
					break;
				case "tap":
					Tap(Find(arg));
					break;
				case "type":
					var typed = Find(arg);
					if (typed is SearchView)
						((SearchView)typed).SetQuery(rest, false);
					else
						((TextView)typed).Text = rest;
					break;
				case "key":
					Find(arg).DispatchKey(Keycode.Enter);
					break;
				case "set":
					Set(Find(arg), rest);
					break;
				case "item":
					((AdapterView)Find(arg)).ClickItem(int.Parse(rest));
					break;
				case "hold":
					Hold((AdapterView)Find(arg), int.Parse(rest));
					break;
				case "menu":
					MenuCommand(top, arg);
					break;
				case "tab":
					top.ActionBar.SelectTab(top.ActionBar.Tabs[int.Parse(arg)]);
					break;
				case "back":
					Back(top);
					break;
				case "up":
					SelectOption(top, new Android.Views.MenuItem { ItemId = Android.Resource.Id.Home });
					break;
				case "dialog":
					DialogCommand(arg);
					break;
				case "search":
					var search = (SearchView)Find(arg);
					if (rest == "")
						search.Close();
					else
						search.SetQuery(rest, false);
					break;
				case "submit":
					((SearchView)Find(arg)).Submit();
					break;
				case "refresh":
					((SwipeRefreshLayout)Find(arg)).Swipe();
					break;
				case "link":
					var web = Views<WebView>(top.Content).FirstOrDefault();
					if (web == null)
						throw new InvalidOperationException("no web view on the screen");
					web.FollowLink(int.Parse(arg));
					break;
				case "home":
					ToBackground();
					break;
				case "open":
					ToForeground();
					break;
				case "screen-off":
					ScreenOff();
					break;
				case "network":
					Android.Net.ConnectivityManager.NetworkOn = arg == "on";
					break;
				default:
					throw new ArgumentException("unknown command " + parts[0]);
			}
		}

		// A view by its id name: in the open dialog, the activity, the action views of its menu, then list rows.
		View Find(string name)
		{
			if (name == null)
				throw new ArgumentException("no id given");
			int id = Resources.IdByName(name);
			var found = TopDialog?.ContentView?.FindView(id) ?? TopActivity?.FindViewById(id);
			var menu = TopActivity == null ? null : OptionsMenu(TopActivity);
			found = found ?? menu?.Items.Select(i => i.ActionView?.FindView(id)).FirstOrDefault(v => v != null);
			found = found ?? Views<AdapterView>(TopActivity?.Content).SelectMany(l => Rows(l)).Select(r => r?.FindView(id)).FirstOrDefault(v => v != null);
			if (found == null)
				throw new ArgumentException("no view " + name + " on the screen");
			return found;
		}

		// The views of a type in a tree, as far as it is shown.
		static IEnumerable<T> Views<T>(View view) where T : View
		{
			if (view == null)
				yield break;
			if (view is T)
				yield return (T)view;
			foreach (var child in view.ShownChildren)
				foreach (var found in Views<T>(child))
					yield return found;
		}

		static View[] Rows(AdapterView list)
		{
			lock (list.Rows)
				return list.Rows.ToArray();
		}

		static void Tap(View view)
		{
			// A tap on a disabled view fails here with an error, while on Android the tap simply
			// does nothing.
			if (!view.Enabled)
				throw new InvalidOperationException("the view is disabled");
			if (view is SearchView || view is EditText)
				view.RequestFocus();
			else if (view is WebView)
			{
				view.DispatchTouch(new MotionEvent(MotionEventActions.Down));
				view.DispatchTouch(new MotionEvent(MotionEventActions.Up));
			}
			else
				view.PerformClick();
		}

		static void Set(View view, string value)
		{
			if (view is CompoundButton)
				((CompoundButton)view).Checked = value == "true" || value == "on" || value == "1" || value == "checked";
			else if (view is NumberPicker)
				((NumberPicker)view).Value = int.Parse(value);
			else if (view is DatePicker)
				((DatePicker)view).DateTime = DateTime.Parse(value, CultureInfo.InvariantCulture).Date;
			else if (view is TimePicker)
			{
				var time = TimeSpan.Parse(value, CultureInfo.InvariantCulture);
				((TimePicker)view).CurrentHour = new Java.Lang.Integer(time.Hours);
				((TimePicker)view).CurrentMinute = new Java.Lang.Integer(time.Minutes);
			}
			else if (view is Spinner)
			{
				var spinner = (Spinner)view;
				int index = Array.FindIndex(Rows(spinner), r => RowText(r) == value);
				spinner.SetSelection(index >= 0 ? index : int.Parse(value));
			}
			else
				((TextView)view).Text = value;
		}

		void Hold(AdapterView list, int position)
		{
			if (list.LongClickItem(position) || list.ContextMenuOwner == null)
				return;
			var info = new AdapterView.AdapterContextMenuInfo(Rows(list)[position], position, list.RowAdapter.GetItemId(position));
			var menu = new Android.Views.Menu { Info = info };
			if (list.ContextMenuOwner is Fragment)
				((Fragment)list.ContextMenuOwner).OnCreateContextMenu(menu, list, info);
			else
				((Activity)list.ContextMenuOwner).OnCreateContextMenu(menu, list, info);
			if (menu.Items.Count > 0)
				TopActivity.ContextMenu = menu;
		}

		// The activity's options menu with its fragments' items, built when it is missing and
		// prepared each time it is shown, as the overflow menu is.
		internal Android.Views.Menu OptionsMenu(Activity activity)
		{
			var menu = activity.OptionsMenu;
			var fragments = MenuFragments(activity);
			if (menu == null)
			{
				menu = new Android.Views.Menu();
				activity.OptionsMenu = menu;
				activity.OnCreateOptionsMenu(menu);
				foreach (var fragment in fragments)
					fragment.OnCreateOptionsMenu(menu, activity.MenuInflater);
			}
			activity.OnPrepareOptionsMenu(menu);
			foreach (var fragment in fragments)
				fragment.OnPrepareOptionsMenu(menu);
			return menu;
		}

		static Fragment[] MenuFragments(Activity activity)
		{
			return activity.FragmentManager.Added.Where(f => f.HasMenu && !f.Detached && f.State >= 2).ToArray();
		}

		static IMenuItem Item(Android.Views.Menu menu, string name)
		{
			int number;
			var item = int.TryParse(name, out number) ? menu.Items.FirstOrDefault(i => i.ItemId == number)
				: menu.Items.FirstOrDefault(i => i.TitleFormatted == name);
			if (item == null)
			{
				int id = Current.Resources.IdByName(name);
				item = menu.Items.FirstOrDefault(i => i.ItemId == id && i.IsVisible);
			}
			if (item == null)
				throw new ArgumentException("no menu item " + name);
			return item;
		}

		void MenuCommand(Activity activity, string name)
		{
			var context = activity.ContextMenu;
			if (context == null)
			{
				SelectOption(activity, Item(OptionsMenu(activity), name));
				return;
			}
			var item = Item(context, name);
			activity.ContextMenu = null;
			if (!activity.OnContextItemSelected(item))
				foreach (var fragment in activity.FragmentManager.Added.Where(f => !f.Detached && f.State >= 2).ToArray())
					if (fragment.OnContextItemSelected(item))
						break;
			activity.OnContextMenuClosed(context);
		}

		static void SelectOption(Activity activity, IMenuItem item)
		{
			if (activity.OnOptionsItemSelected(item))
				return;
			foreach (var fragment in MenuFragments(activity))
				if (fragment.OnOptionsItemSelected(item))
					return;
		}

		void Back(Activity activity)
		{
			var dialog = TopDialog;
			if (activity.ContextMenu != null)
			{
				var menu = activity.ContextMenu;
				activity.ContextMenu = null;
				activity.OnContextMenuClosed(menu);
			}
			else if (dialog != null)
			{
				if (dialog.Cancelable)
					dialog.Cancel();
			}
			else
				activity.OnBackPressed();
		}

		void DialogCommand(string which)
		{
			var dialog = TopDialog;
			if (dialog == null)
				throw new InvalidOperationException("no dialog is open");
			switch (which)
			{
				case "positive":
				case "negative":
				case "neutral":
					int button = which == "positive" ? Dialog.ButtonPositive : which == "negative" ? Dialog.ButtonNegative : Dialog.ButtonNeutral;
					if (!dialog.Buttons.ContainsKey(button))
						throw new ArgumentException("the dialog has no " + which + " button");
					dialog.Press(button);
					break;
				default:
					var view = dialog.ContentView?.FindView(Resources.IdByName(which));
					if (view == null)
						throw new ArgumentException("no view " + which + " in the dialog");
					Tap(view);
					break;
			}
		}

		// The screen as text: the top activity, its tabs, menu and views, an open dialog, toasts and crashes.
		public string Screen()
		{
			var text = new StringBuilder();
			Invoke(() => Print(text));
			lock (toasts)
				foreach (var toast in toasts)
					text.Append("toast \"").Append(toast).Append("\"\n");
			lock (crashes)
				foreach (var crash in crashes)
					text.Append("crash ").Append(crash).Append('\n');
			return text.ToString();
		}

		void Print(StringBuilder text)
		{
			var activity = TopActivity;
			if (activity == null || !InForeground)
			{
				text.Append("home screen\n");
				return;
			}
			var bar = activity.ShownActionBar;
			var label = Attribute(activity)?.Label ?? appLabel;
			var title = bar?.Title ?? activity.Title ?? (label == null ? null : Resources.Text(label));
			text.Append("activity ").Append(activity.GetType().Name).Append(" \"").Append(title).Append("\"\n");
			if (bar != null && bar.Tabs.Count > 0)
				text.Append("tabs ").Append(string.Join(" | ", bar.Tabs.Select(t => t == bar.SelectedTab ? "[" + t.Text + "]" : t.Text))).Append('\n');
			var menu = OptionsMenu(activity).Items.Where(i => i.IsVisible).ToArray();
			if (menu.Length > 0)
				text.Append("menu ").Append(string.Join(" | ", menu.Select(i => Resources.IdName(i.ItemId) + " \"" + i.TitleFormatted + "\""))).Append('\n');
			foreach (var child in activity.Content.ShownChildren)
				PrintView(child, text, "  ");
			foreach (var item in menu.Where(i => i.ActionView != null))
				PrintView(item.ActionView, text, "  ");
			var context = activity.ContextMenu;
			if (context != null)
				text.Append("context menu \"").Append(context.HeaderTitle).Append("\": ")
					.Append(string.Join(" | ", context.Items.Select(i => i.ItemId + " \"" + i.TitleFormatted + "\""))).Append('\n');
			var dialog = TopDialog;
			if (dialog != null)
			{
				text.Append("dialog \"").Append(dialog.DialogTitle).Append("\" \"").Append(dialog.Message).Append('"');
				foreach (var button in dialog.Buttons)
					text.Append(" | ").Append(button.Key == Dialog.ButtonPositive ? "positive" : button.Key == Dialog.ButtonNegative ? "negative" : "neutral")
						.Append(" \"").Append(button.Value.Item1).Append('"');
				text.Append('\n');
				if (dialog.ContentView != null)
					PrintView(dialog.ContentView, text, "  ");
			}
		}

		void PrintView(View view, StringBuilder text, string indent)
		{
			// A view laid out 0 by 0 takes no room on the screen.
			if (view == null || view.Visibility != ViewStates.Visible || (view.LayoutParameters?.Width == 0 && view.LayoutParameters.Height == 0))
				return;
			string name = view.Id == 0 ? null : Resources.IdName(view.Id);
			string shown = Shown(view);
			if (name != null || !string.IsNullOrEmpty(shown))
			{
				text.Append(indent).Append(name ?? "-").Append(' ').Append(view.GetType().Name);
				if (shown != null)
					text.Append(" \"").Append(shown).Append('"');
				if ((view as CompoundButton)?.Checked == true)
					text.Append(" checked");
				if (!view.Enabled)
					text.Append(" disabled");
				if ((view as SwipeRefreshLayout)?.Refreshing == true)
					text.Append(" refreshing");
				text.Append('\n');
			}
			var list = view as AdapterView;
			if (list != null && !(list is Spinner))
			{
				var rows = Rows(list);
				for (int i = 0; i < rows.Length; i++)
					text.Append(indent).Append("  [").Append(i).Append("] ").Append(RowText(rows[i])).Append('\n');
			}
			foreach (var child in view.ShownChildren)
				PrintView(child, text, indent + "  ");
		}

		static string Shown(View view)
		{
			if (view is TextView)
				return ((TextView)view).Text;
			if (view is WebView)
				return ((WebView)view).Url + " " + ((WebView)view).Title;
			if (view is SearchView)
				return ((SearchView)view).Query;
			if (view is NumberPicker)
				return ((NumberPicker)view).Value.ToString();
			if (view is DatePicker)
				return ((DatePicker)view).DateTime.ToString("yyyy-MM-dd");
			if (view is TimePicker)
				return ((TimePicker)view).CurrentHour + ":" + ((int)((TimePicker)view).CurrentMinute).ToString("00");
			if (view is Spinner)
			{
				var spinner = (Spinner)view;
				var rows = Rows(spinner);
				return spinner.SelectedItemPosition < rows.Length ? RowText(rows[spinner.SelectedItemPosition]) : null;
			}
			return null;
		}

		// The texts of a row's visible text views, joined.
		static string RowText(View row)
		{
			var texts = new List<string>();
			Texts(row, texts);
			return string.Join(" | ", texts);
		}

		static void Texts(View view, List<string> texts)
		{
			if (view == null || view.Visibility != ViewStates.Visible)
				return;
			var text = (view as TextView)?.Text;
			if (!string.IsNullOrEmpty(text))
				texts.Add(text + ((view as CompoundButton)?.Checked == true ? " (checked)" : ""));
			foreach (var child in view.ShownChildren)
				Texts(child, texts);
		}
	}
}
