using System;
using System.Diagnostics;

namespace CommonLib
{
	/// <summary>
	/// Непредвиденная ошибка. Создание записывает её в трассировку.
	/// </summary>
	public class UnknownException : Exception
	{
		public UnknownException(Exception innerException)
			: base(innerException != null ? innerException.Message : "Неизвестная ошибка", innerException)
		{
			Trace.TraceError("{0}", innerException);
		}
	}
}
