using EzeScan.Interfaces;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EzeScan.PluginUtils.Common
{
	/// <summary>
	/// Reads and writes the plugin's values in the host's settings stores.
	/// </summary>
	public class PluginSettings
	{
		private readonly ISystemSettings _settings;
		private readonly PluginLogger _logger;

		public PluginSettings(ISystemSettings settings, PluginLogger logger)
		{
			_settings = settings;
			_logger = logger;
		}

		/// <summary>
		/// Store the form's location and size under the form's name, as "left,top,width,height"
		/// </summary>
		public void SaveFormSettings(SettingStores store, Form form)
		{
			Rectangle bounds = form.Bounds;
			string value = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", bounds.Left, bounds.Top, bounds.Width, bounds.Height);
			_logger.LogInfoDetail("SaveFormSettings: {0}={1}", form.Name, value);
			_settings.SetValue(store.ToString(), form.Name, value);
		}

		/// <summary>
		/// Put back the form's saved location and size; a form with nothing saved keeps its layout
		/// </summary>
		public void LoadFormSettings(SettingStores store, Form form)
		{
			string value = _settings.GetValue(store.ToString(), form.Name);
			_logger.LogInfoDetail("LoadFormSettings: {0}={1}", form.Name, value);
			if (value != null)
			{
				int[] bounds = ArrayUtil.Convert(value.Split(','), item => int.Parse(item, CultureInfo.InvariantCulture));
				form.Bounds = new Rectangle(bounds[0], bounds[1], bounds[2], bounds[3]);
			}
		}
	}
}
