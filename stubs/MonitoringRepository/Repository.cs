// Stand-in for the Monitoring V2 repository service, which can't be had: a WCF host of
// IMonitoringService on the net.tcp and the SRMP (here plain HTTP) addresses of one product, that
// keeps one line per event received, with the address it came in on.
using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using System.Threading;
using Framework.Monitoring.V2.Contract;

namespace Framework.Monitoring.V2.Repository
{
	[ServiceBehavior( InstanceContextMode = InstanceContextMode.Single )]
	public class Repository : IMonitoringService
	{
		public readonly BlockingCollection<string> Received = new BlockingCollection<string>();

		public ServiceHost Open( string product )
		{
			var host = new ServiceHost( this );
			host.AddServiceEndpoint( typeof(IMonitoringService), new NetTcpBinding( SecurityMode.None ), string.Format( "net.tcp://localhost/private/{0}.Monitoring.V2.Repository.ServiceHost/Service.svc", product ) );
			host.AddServiceEndpoint( typeof(IMonitoringService), new BasicHttpBinding(), string.Format( "http://localhost/private/{0}MonitoringV2", product ) );
			host.Open();
			return host;
		}

		public void Monitor( string originatingServiceType, DateTime timestamp, short eventTypeId, Artifact[] dataMonitored, string eventType = null )
		{
			var line = string.Format( "{0} {1} {2:o} {3} {4}", OperationContext.Current.IncomingMessageHeaders.To, originatingServiceType, timestamp, eventTypeId, eventType );
			foreach (var artifact in dataMonitored)
				line += string.Format( " [{0} {1} {2}]", artifact.ArtifactTypeId, artifact.ArtifactType, artifact.Value );
			Received.Add( line );
		}

		static void Main( string[] args )
		{
			var repository = new Repository();
			using (repository.Open( args[0] ))
			{
				new Thread( () =>
				{
					foreach (var line in repository.Received.GetConsumingEnumerable())
						Console.WriteLine( line );
				} ) { IsBackground = true }.Start();
				Console.WriteLine( "Monitoring V2 repository of {0} listening; press Enter to stop.", args[0] );
				Console.ReadLine();
			}
		}
	}
}
