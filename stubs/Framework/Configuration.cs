// Stand-in for the maker's Framework.Configuration, which can't be had: the settings that the
// hosting program sets, and the event raised when it reloads them.
using System;

namespace Framework.Configuration
{
	public enum QueueTransportType
	{
		None,
		Msmq,
		Srmp,
	}

	public static class RegisteredSettings
	{
		public static string Product { get; set; }
		public static QueueTransportType QueueTransport { get; set; }
	}

	public static class ConfiguredSettings
	{
		public static string MachineMonitoringSrmp { get; set; }
	}

	public static class ServiceConfiguration
	{
		public static event Action ConfigurationReloaded;

		/// <summary>
		/// Called by the hosting program after it changed the settings.
		/// </summary>
		public static void Reload()
		{
			var reloaded = ConfigurationReloaded;
			if (reloaded != null)
				reloaded();
		}
	}
}
