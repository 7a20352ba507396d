/*
 * Exception whose message goes to the shared logger at construction.
 */
namespace ForexSpeedUp
{
	using System;
	using ForexTesterSoftware.Lib;

	public class ForexSpeedUpException : Exception
	{
		public ForexSpeedUpException(string message): base(message)
		{
			Logger.Instance.WriteMessage(message);
		}
	}
}
