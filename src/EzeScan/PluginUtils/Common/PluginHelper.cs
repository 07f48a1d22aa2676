using EzeScan.Interfaces;
using System;

namespace EzeScan.PluginUtils.Common
{
	public static class PluginHelper
	{
		public static UserConfigurableParameter CreateCheckBoxParameter(string id, string caption, bool default_value, string description, bool read_only)
		{
			return new UserConfigurableParameter
			{
				Id = id,
				Caption = caption,
				Description = description,
				Type = ParameterType.CheckBox,
				ReadOnly = read_only,
				Value = default_value.ToString()
			};
		}

		/// <summary>
		/// The checked state of the parameter with this id; false where the array or the parameter
		/// is missing
		/// </summary>
		public static bool GetCheckBoxParameterValue(UserConfigurableParameter[] parameters, string id)
		{
			UserConfigurableParameter parameter = parameters == null ? null : Array.Find(parameters, p => p.Id == id);
			bool value;
			return parameter != null && bool.TryParse(parameter.Value, out value) && value;
		}
	}
}
