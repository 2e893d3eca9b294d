/*
 * Client that routes each Monitor call through the service locator to the endpoint chosen by the
 * configured queue transport.
 */
using ContractLocator = Framework.ServiceLocator.ContractLocator;

namespace Framework.Monitoring.V2.Contract
{
	public class MonitoringServiceClient : IMonitoringService
	{
		/// <summary>
		/// Each instance registers the endpoints; the reload handler is added once.
		/// </summary>
		public MonitoringServiceClient()
		{
			RegisterMonitorService.Register();
		}

		/// <summary>
		/// Created lazily on the first access of Default, then reused.
		/// </summary>
		static MonitoringServiceClient DefaultInstance;
		public static MonitoringServiceClient Default
		{
			get
			{
				DefaultInstance = DefaultInstance ?? new MonitoringServiceClient();
				return DefaultInstance;
			}
		}

		public void Monitor( string originatingServiceType, System.DateTime timestamp, short eventTypeId, Artifact[] dataMonitored, string eventType = null )
		{
			// The key is read on every call, so a transport change after a configuration reload
			// takes effect on the next call.
			var key = RegisterMonitorService.GetKey();
			ContractLocator.RunContract<IMonitoringService>( x => x.Monitor( originatingServiceType, timestamp, eventTypeId, dataMonitored, eventType ), key.ToString() );
		}
	}
}
