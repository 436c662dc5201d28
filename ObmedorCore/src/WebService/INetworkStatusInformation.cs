/*
 * A disposable interface with no members of its own.
 */
using System;

namespace Obmedor.Core.WebService
{
	public interface INetworkStatusInformation : IDisposable
	{
	}
}
