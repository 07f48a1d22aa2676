// Stand-in for the host program's interface assembly (namespace EzeScan.Interfaces), which is not to
// be had here: only the members that the plug-in implements or that PluginUtils calls.
namespace EzeScan.Interfaces
{
	public interface IConnection
	{
		bool Connect(ref UserConfigurableParameter[] connection_parameters);
		UserConfigurableParameter[] ConnectionParameters { get; }
		void Disconnect(bool full_disconnect);
		int EditCustomParameter(string parameter_id, ref UserConfigurableParameter[] connection_parameters, ref string value_out);
		IImport ImportHandler { get; }
		bool Initialise(ref ISystemSettings system_settings, ref ILogging plugin_log);
		IKFI KFIHandler { get; }
		IOutput OutputHandler { get; }
		int RecentDocumentProperty(int property_id, ref string value_out);
		IUpload UploadHandler { get; }
	}

	public interface IImport
	{
		int EditCustomParameter(string parameter_id, ref UserConfigurableParameter[] import_parameters, ref string value_out);
		int ImportDocument(string import_folder, ref UserConfigurableParameter[] import_parameters, ref string returned_document_path);
		UserConfigurableParameter[] ImportParameters { get; }
	}

	public interface IOutput
	{
		int EditCustomParameter(string parameter_id, ref UserConfigurableParameter[] output_parameters, ref string value_out);
		int OutputDocument(string document_path, ref UserConfigurableParameter[] output_parameters, string previous_document_reference);
		UserConfigurableParameter[] OutputParameters { get; }
	}

	public interface IKFI
	{
	}

	public interface IUpload
	{
	}

	public enum LogLevel
	{
		InfoNormal,
		InfoDetail,
		Error,
		UserErrorMessage
	}

	public interface ILogging
	{
		void Write(LogLevel level, string message);
	}

	public interface ISystemSettings
	{
		/// <returns>The value, or null when it is not set</returns>
		string GetValue(string store, string name);
		void SetValue(string store, string name, string value);
	}

	public enum ParameterType
	{
		CheckBox
	}

	public class UserConfigurableParameter
	{
		public string Id { get; set; }
		public string Caption { get; set; }
		public string Description { get; set; }
		public ParameterType Type { get; set; }
		public bool ReadOnly { get; set; }
		public string Value { get; set; }
	}
}
