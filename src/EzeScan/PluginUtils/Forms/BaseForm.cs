/*
 * Loads a form's saved settings when it is shown and saves them when it closes, using the store
 * named by SettingsStore. Both steps run only outside the designer and log the form name first.
 * Any exception is logged rather than rethrown, so the form still shows or closes.
 */
using EzeScan.PluginUtils.Common;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EzeScan.PluginUtils.Forms
{
	public class BaseForm : Form
	{
		protected readonly PluginSettings _pluginSettings;
		protected readonly PluginLogger _pluginLogger;

		[Obsolete("This constructor is for Designer use only")]
		public BaseForm()
		{
			SettingsStore = SettingStores.PluginGlobal;
			InitializeComponent();
		}

		public BaseForm(PluginSettings settings, PluginLogger logger)
		{
			_pluginSettings = settings;
			_pluginLogger = logger;
			SettingsStore = SettingStores.PluginGlobal;
			InitializeComponent();
		}

		/// <summary>
		/// Both constructors set this to PluginGlobal. A subclass that wants another store should
		/// change it in its constructor, so the load and the save use the same store.
		/// </summary>
		protected SettingStores SettingsStore { get; set; }

		protected override void OnShown(EventArgs e)
		{
			if (!DesignMode)
			{
				try
				{
					_pluginLogger.LogInfoDetail("OnShown: Form={0}", Name);
					_pluginSettings.LoadFormSettings(SettingsStore, this);
				}
				catch (Exception ex)
				{
					_pluginLogger.LogException(ex);
				}
			}
			base.OnShown(e);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (!DesignMode)
			{
				try
				{
					_pluginLogger.LogInfoDetail("OnClosing: Form={0}", Name);
					_pluginSettings.SaveFormSettings(SettingsStore, this);
				}
				catch (Exception ex)
				{
					_pluginLogger.LogException(ex);
				}
			}
			base.OnClosing(e);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseForm));
			this.SuspendLayout();
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BaseForm";
			this.ResumeLayout(false);
		}
	}
}
