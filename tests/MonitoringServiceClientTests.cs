/*
 * Checks that the monitoring client delivers an event to a locally hosted repository at the
 * endpoint chosen by the queue transport, and that a reload follows changed product and machine
 * settings. Each test sets the static settings, opens a repository and compares the one line it
 * records.
 */
using System;
using Framework.Configuration;
using Framework.Monitoring.V2.Contract;
using Framework.Monitoring.V2.Repository;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Tests run one at a time because they all change the same static settings and use the one Default
/// client.
/// </summary>
public class MonitoringServiceClientTests
{
	static readonly DateTime Timestamp = new DateTime( 2026, 12, 14, 8, 30, 0, DateTimeKind.Utc );

	static string Report( Repository repository )
	{
		MonitoringServiceClient.Default.Monitor( "Tests", Timestamp, (short)GlobalEventType.ExceptionOccurred, new[]
		{
			new Artifact { ArtifactTypeId = (short)GlobalArtifactType.ExceptionMessage, ArtifactType = "ExceptionMessage", Value = "disk full" },
			new Artifact { ArtifactTypeId = -5, ArtifactType = "Custom", Value = "x" },
		}, "ExceptionOccurred" );
		string line;
		// Waits up to 20 seconds for the repository's Monitor call to add a line; nothing else
		// takes from Received here.
		Assert.True( repository.Received.TryTake( out line, TimeSpan.FromSeconds( 20 ) ), "no event arrived" );
		return line;
	}

	/// <summary>
	/// Transport 7 is no named member, and it is expected at the HTTP address, as Srmp is.
	/// </summary>
	[Theory]
	[InlineData( QueueTransportType.None, "net.tcp://localhost/private/Acme.Monitoring.V2.Repository.ServiceHost/Service.svc" )]
	[InlineData( QueueTransportType.Msmq, "net.tcp://localhost/private/Acme.Monitoring.V2.Repository.ServiceHost/Service.svc" )]
	[InlineData( QueueTransportType.Srmp, "http://localhost/private/AcmeMonitoringV2" )]
	[InlineData( (QueueTransportType)7, "http://localhost/private/AcmeMonitoringV2" )]
	public void MonitorDeliversTheEventToTheTransportsEndpoint( QueueTransportType transport, string address )
	{
		RegisteredSettings.Product = "Acme";
		RegisteredSettings.QueueTransport = transport;
		ConfiguredSettings.MachineMonitoringSrmp = "localhost";
		// Raising ConfigurationReloaded here lets the settings above take effect even if Default
		// was created by an earlier test with other ones.
		ServiceConfiguration.Reload();
		var repository = new Repository();
		using (repository.Open( "Acme" ))
			Assert.Equal( address + " Tests 2026-12-14T08:30:00.0000000Z 32764 ExceptionOccurred [32762 ExceptionMessage disk full] [-5 Custom x]", Report( repository ) );
	}

	[Fact]
	public void ReloadMovesTheEndpointsToTheChangedSettings()
	{
		RegisteredSettings.Product = "Acme";
		RegisteredSettings.QueueTransport = QueueTransportType.Srmp;
		ConfiguredSettings.MachineMonitoringSrmp = "localhost";
		// The first use of Default registers the endpoints with these settings.
		Assert.NotNull( MonitoringServiceClient.Default );
		RegisteredSettings.Product = "Other";
		ConfiguredSettings.MachineMonitoringSrmp = "127.0.0.1";
		ServiceConfiguration.Reload();
		var repository = new Repository();
		using (repository.Open( "Other" ))
			Assert.StartsWith( "http://127.0.0.1/private/OtherMonitoringV2 Tests", Report( repository ) );
	}
}
