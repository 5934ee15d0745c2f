/*
 * Defines an exception whose only constructor takes a message and an inner exception, both passed
 * unchanged to the base Exception.
 */
using System;

namespace Bravotix.GFX.Conversion
{
	public class GFXConversionException : Exception
	{
		public GFXConversionException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
