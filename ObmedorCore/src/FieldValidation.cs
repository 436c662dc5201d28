using System.Text.RegularExpressions;

namespace Obmedor.Core
{
	public static class FieldValidation
	{
		private static readonly Regex IpAddress = new Regex(
			@"^((25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.){3}(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)(:\d{1,5})?$");

		private static readonly Regex HostName = new Regex(
			@"^(?=.*[A-Za-z])([A-Za-z0-9]([A-Za-z0-9-]{0,61}[A-Za-z0-9])?)(\.[A-Za-z0-9]([A-Za-z0-9-]{0,61}[A-Za-z0-9])?)*(:\d{1,5})?$");

		/// <summary>
		/// True for an IPv4 address or a host name, each optionally followed by ":port".
		/// </summary>
		public static bool EvaluateIpAddressFormat(string address)
		{
			if (string.IsNullOrWhiteSpace(address))
				return false;

			address = address.Trim();
			if (IpAddress.IsMatch(address))
				return true;

			// Only digits and dots is meant as an address, so it must pass the check above.
			return !Regex.IsMatch(address, @"^[\d.:]+$") && HostName.IsMatch(address);
		}
	}
}
