/*
 * Registers the MSMQ and SRMP monitoring endpoints with the service locator and picks which one a
 * call should use. Register adds both entries and subscribes AddService to configuration reloads,
 * so the entries are rebuilt from fresh settings. GetKey maps the configured queue transport to
 * the matching entry key.
 */
using ServiceInformation = Framework.ServiceLocator.Models.ServiceInformation;
using Configuration = Framework.Configuration;
using FrameworkConfigClientFactory = Framework.ServiceLocator.Factories.FrameworkConfigClientFactory;

namespace Framework.Monitoring.V2.Contract
{
	public static class RegisterMonitorService
	{
		public static void Register()
		{
			AddService();
			// Removing before adding keeps a single subscription however many times Register runs,
			// for example once per client instance.
			Configuration.ServiceConfiguration.ConfigurationReloaded -= AddService;
			Configuration.ServiceConfiguration.ConfigurationReloaded += AddService;
		}

		private static void AddService()
		{
			ServiceInformation msmqInfo = GetServiceInformationMsmq();
			ServiceInformation srmpInfo = GetServiceInformationSrmp();

			FrameworkConfigClientFactory.AddService( msmqInfo, true );
			FrameworkConfigClientFactory.AddService( srmpInfo, true );
		}

		internal static MonitorEndpointKey GetKey()
		{
			var transport = Configuration.RegisteredSettings.QueueTransport;
			switch (transport)
			{
				case Configuration.QueueTransportType.None:
				case Configuration.QueueTransportType.Msmq:
					return MonitorEndpointKey.MonitorRepositoryMsmq;

				// Srmp and any unlisted transport value fall back to the SRMP endpoint.
				case Configuration.QueueTransportType.Srmp:
				default:
					return MonitorEndpointKey.MonitorRepositorySrmp;
			}
		}

		internal static ServiceInformation GetServiceInformationMsmq()
		{
			ServiceInformation info = new ServiceInformation();
			info.Contract = typeof(IMonitoringService).FullName;
			var product = Configuration.RegisteredSettings.Product;
			info.Port = 0;
			// Local private queue; with product P the endpoint is
			// private/P.Monitoring.V2.Repository.ServiceHost/Service.svc.
			info.Machine = "localhost";
			info.Endpoint = string.Format( "private/{0}.Monitoring.V2.Repository.ServiceHost/Service.svc", product );

			info.Key = MonitorEndpointKey.MonitorRepositoryMsmq.ToString();
			info.BindingType = ServiceLocator.BindingType.NetMsmqBinding;
			return info;
		}

		internal static ServiceInformation GetServiceInformationSrmp()
		{
			ServiceInformation info = new ServiceInformation();
			info.Contract = typeof(IMonitoringService).FullName;
			var product = Configuration.RegisteredSettings.Product;
			info.Port = 0;

			// SRMP targets the configured monitoring machine, with queue private/PMonitoringV2 for
			// product P.
			info.Machine = Configuration.ConfiguredSettings.MachineMonitoringSrmp;

			info.BindingType = ServiceLocator.BindingType.BasicSrmpBinding;
			info.Endpoint = string.Format( "private/{0}MonitoringV2", product );
			info.Key = MonitorEndpointKey.MonitorRepositorySrmp.ToString();
			return info;
		}
	}
}
