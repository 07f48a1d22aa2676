/*
 * Acts as the plugin's connection object, and Initialise must run before its handlers are used.
 * Initialise wraps the host log and settings, then creates Import and Output with a back-reference
 * to this object, which they use for Logger and Settings. Until Initialise runs, both handler
 * properties return null. Connect always returns true, and the remaining hooks return null or 0.
 */
using EzeScan.Interfaces;
using EzeScan.PluginUtils.Common;

namespace Objective_Wintalk
{
	public class Connection : IConnection
	{
		private PluginLogger _logger;
		private PluginSettings _settings;
		private Import _importHandler;
		private Output _outputHandler;

		public bool Connect(ref UserConfigurableParameter[] connection_parameters)
		{
			return true;
		}

		public UserConfigurableParameter[] ConnectionParameters
		{
			get
			{
				return null;
			}
		}

		public void Disconnect(bool full_disconnect)
		{
		}

		public int EditCustomParameter(string parameter_id, ref UserConfigurableParameter[] connection_parameters, ref string value_out)
		{
			return 0;
		}

		public IImport ImportHandler
		{
			get
			{
				return _importHandler;
			}
		}

		public bool Initialise(ref ISystemSettings system_settings, ref ILogging plugin_log)
		{
			_logger = new PluginLogger(plugin_log);
			_settings = new PluginSettings(system_settings, _logger);
			_importHandler = new Import(this);
			_outputHandler = new Output(this);
			return true;
		}

		public IKFI KFIHandler
		{
			get
			{
				return null;
			}
		}

		public IOutput OutputHandler
		{
			get
			{
				return _outputHandler;
			}
		}

		public int RecentDocumentProperty(int property_id, ref string value_out)
		{
			return 0;
		}

		public IUpload UploadHandler
		{
			get
			{
				return null;
			}
		}

		internal PluginLogger Logger
		{
			get
			{
				return _logger;
			}
		}

		internal PluginSettings Settings
		{
			get
			{
				return _settings;
			}
		}
	}
}
