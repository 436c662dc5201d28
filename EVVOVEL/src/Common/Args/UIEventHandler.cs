namespace EVVOVEL.Common.Args
{
	using System;
	using System.Linq;

	/// <summary>
	/// Delegate for calling the UI Response, can be passed to business from UI
	/// </summary>
	/// <param name="sender">sender can be null always.</param>
	/// <param name="e"> Gives the response event arguments.</param>
	public delegate void UIEventHandler(object sender, UIResponseArgs e);
}
