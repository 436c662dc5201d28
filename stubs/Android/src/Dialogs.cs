// A stand-in for the Android API: Android.App dialogs, kept as objects the screen shows and commands act on.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.Views;

namespace Android.App
{
	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		public const int ButtonPositive = -1;
		public const int ButtonNegative = -2;
		public const int ButtonNeutral = -3;

		internal string DialogTitle;
		internal string Message;
		internal View ContentView;
		internal bool Cancelable = true;
		internal Action Dismissed;
		internal Action Canceled;
		// which (ButtonPositive, ...) -> text and handler.
		internal readonly SortedDictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>> Buttons = new SortedDictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>>();

		public Dialog(Context context)
		{
			Context = context;
		}

		public Context Context { get; }

		public bool IsShowing { get; private set; }

		public void Show()
		{
			IsShowing = true;
			Device.Current.ShowDialog(this);
		}

		public void Dismiss()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			Device.Current.HideDialog(this);
			Dismissed?.Invoke();
		}

		public void Cancel()
		{
			if (IsShowing)
				Canceled?.Invoke();
			Dismiss();
		}

		public void SetCancelable(bool flag)
		{
			Cancelable = flag;
		}

		/// <summary>
		/// Ignored in this stub; Android keeps the flag and cancels the dialog on a touch outside
		/// it.
		/// </summary>
		public void SetCanceledOnTouchOutside(bool cancel)
		{
		}

		public void SetTitle(string title)
		{
			DialogTitle = title;
		}

		public void SetContentView(int layoutResID)
		{
			SetContentView(Inflater.Inflate(Context, layoutResID));
		}

		public void SetContentView(View view)
		{
			ContentView = view;
		}

		// A button pressed: its handler, then the dialog closes.
		internal void Press(int which)
		{
			var button = Buttons[which];
			button.Item2?.Invoke(this, new DialogClickEventArgs(which));
			Dismiss();
		}
	}

	public class AlertDialog : Dialog
	{
		protected internal AlertDialog(Context context) : base(context)
		{
		}

		public void SetMessage(string message)
		{
			Message = message;
		}

		public void SetButton(string text, EventHandler<DialogClickEventArgs> handler)
		{
			Buttons[ButtonPositive] = Tuple.Create(text, handler);
		}

		public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler)
		{
			Buttons[ButtonNegative] = Tuple.Create(text, handler);
		}

		public void SetButton3(string text, EventHandler<DialogClickEventArgs> handler)
		{
			Buttons[ButtonNeutral] = Tuple.Create(text, handler);
		}

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog;

			public Builder(Context context)
			{
				dialog = new AlertDialog(context);
			}

			public Builder SetTitle(string title)
			{
				dialog.SetTitle(title);
				return this;
			}

			public Builder SetMessage(string message)
			{
				dialog.SetMessage(message);
				return this;
			}

			public Builder SetView(View view)
			{
				dialog.SetContentView(view);
				return this;
			}

			public Builder SetCancelable(bool cancelable)
			{
				dialog.SetCancelable(cancelable);
				return this;
			}

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.SetButton(text, handler);
				return this;
			}

			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.SetButton2(text, handler);
				return this;
			}

			public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.SetButton3(text, handler);
				return this;
			}

			/// <summary>
			/// Returns the one dialog made in the constructor, so repeated calls share it;
			/// Android's Create makes a new dialog each time.
			/// </summary>
			public AlertDialog Create()
			{
				return dialog;
			}

			public AlertDialog Show()
			{
				dialog.Show();
				return dialog;
			}
		}
	}

	public class ProgressDialog : AlertDialog
	{
		public ProgressDialog(Context context) : base(context)
		{
		}

		/// <summary>
		/// Leaves the dialog cancelable; Android's three-argument Show makes it not cancelable.
		/// </summary>
		public static ProgressDialog Show(Context context, string title, string message)
		{
			var dialog = new ProgressDialog(context);
			dialog.SetTitle(title);
			dialog.SetMessage(message);
			dialog.Show();
			return dialog;
		}
	}
}
