using System;
using Android.App;
using Android.Content;
using Android.Widget;

namespace Obmedor.Core.Notification
{
	/// <summary>
	/// Shows alerts as dialogs with a yes and, when its text is not empty, a no button; both
	/// buttons report to the handler. Notifications are shown as a toast.
	/// </summary>
	public class ObmedorNotification : IObmedorNotification
	{
		public void GenerateAlert(string alertMessage, string alertTitle, string yesButtonText, string noButtonText, EventHandler<DialogClickEventArgs> alertHandler, Context context)
		{
			AlertDialog.Builder builder = new AlertDialog.Builder(context);
			builder.SetTitle(alertTitle);
			builder.SetMessage(alertMessage);
			builder.SetPositiveButton(yesButtonText, alertHandler);
			if (!string.IsNullOrEmpty(noButtonText))
				builder.SetNegativeButton(noButtonText, alertHandler);
			builder.Show();
		}

		// Without a screen of the caller's, the dialog is built on the application's context.
		public void GenerateAlert(string alertMessage, string alertTitle, string yesButtonText, string noButtonText, EventHandler alertHandler)
		{
			GenerateAlert(alertMessage, alertTitle, yesButtonText, noButtonText, (s, e) => alertHandler(s, e), Application.Context);
		}

		public void GenerateNotification(string message, string title, object image, int applicationIconBadge)
		{
			Toast.MakeText(Application.Context, title + ": " + message, ToastLength.Long).Show();
		}
	}
}
