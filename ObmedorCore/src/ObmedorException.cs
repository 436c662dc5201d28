/*
 * An exception that wraps a caught one with a message; only the three-argument constructor sets
 * Description, otherwise it stays null.
 */
using System;

namespace Obmedor.Core
{
	public class ObmedorException : Exception
	{
		public ObmedorException(Exception innerException, string message)
			: base(message, innerException)
		{
		}

		public ObmedorException(Exception innerException, string message, string description)
			: base(message, innerException)
		{
			Description = description;
		}

		public string Description { get; private set; }
	}
}
