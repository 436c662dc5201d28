/*
 * Declares the platform choice and two contracts: one that returns a typed app instance, and one
 * that shows yes/no alerts and notifications with an icon badge count.
 */
using Android.App;
using Android.Content.PM;
namespace Obmedor.Core
{
    public enum PlatformType
    {
        Android,
        iOS
    }

    public interface IBootstrap<T>
    {
        T GetAppInstance();
    }

    public interface IObmedorNotification
    {
        void GenerateAlert(string alertMessage, string alertTitle, string yesButtonText, string noButtonText, System.EventHandler alertHandler);
        void GenerateNotification(string message, string title, object image, int applicationIconBadge);
    }
}
