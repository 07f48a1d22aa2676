using EzeScan.Interfaces;
using System;

namespace EzeScan.PluginUtils.Common
{
	/// <summary>
	/// Writes the plugin's entries to the log that the host hands in.
	/// </summary>
	public class PluginLogger
	{
		private readonly ILogging _log;

		public PluginLogger(ILogging log)
		{
			_log = log;
		}

		public void LogInfoNormal(string format, params object[] args)
		{
			_log.Write(LogLevel.InfoNormal, string.Format(format, args));
		}

		public void LogInfoDetail(string format, params object[] args)
		{
			_log.Write(LogLevel.InfoDetail, string.Format(format, args));
		}

		public void LogException(Exception ex)
		{
			_log.Write(LogLevel.Error, ex.ToString());
		}

		/// <summary>
		/// Log the error message that the host shows to the user
		/// </summary>
		public void LogUserErrorMessage(string message)
		{
			_log.Write(LogLevel.UserErrorMessage, message);
		}
	}
}
