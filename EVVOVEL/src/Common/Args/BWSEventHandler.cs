using System;

namespace EVVOVEL.Common.Args
{
    /// <summary>
	/// Delegate for calling the Web Service Response.
	/// </summary>
	/// <param name="sender">sender can be null always.</param>
	/// <param name="e">Gives the response event arguments.</param>
	public delegate void BWSEventHandler(object sender, BWSEventArgs e);

}
