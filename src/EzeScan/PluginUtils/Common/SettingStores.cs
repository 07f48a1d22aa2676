namespace EzeScan.PluginUtils.Common
{
	public enum SettingStores
	{
		PluginGlobal
	}
}
