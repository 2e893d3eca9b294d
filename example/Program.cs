/*
 * Reads a product, queue transport and SRMP machine from the command line into the shared
 * settings, then sends each later argument to the monitoring client as one exception event.
 */
using System;
using System.Linq;
using Framework.Configuration;
using Framework.Monitoring.V2.Contract;

// Usage: Example.exe PRODUCT TRANSPORT SRMP-MACHINE MESSAGE...
// Reports each message as an ExceptionOccurred event.
static class Program
{
	static void Main( string[] args )
	{
		RegisteredSettings.Product = args[0];
		// Enum.Parse takes a case-sensitive member name or a number, and throws on an unknown
		// name.
		RegisteredSettings.QueueTransport = (QueueTransportType)Enum.Parse( typeof(QueueTransportType), args[1] );
		ConfiguredSettings.MachineMonitoringSrmp = args[2];
		foreach (var message in args.Skip( 3 ))
		{
			MonitoringServiceClient.Default.Monitor( "Example", DateTime.UtcNow, (short)GlobalEventType.ExceptionOccurred, new[]
			{
				new Artifact { ArtifactTypeId = (short)GlobalArtifactType.ExceptionType, ArtifactType = GlobalArtifactType.ExceptionType.ToString(), Value = typeof(Exception).FullName },
				new Artifact { ArtifactTypeId = (short)GlobalArtifactType.ExceptionMessage, ArtifactType = GlobalArtifactType.ExceptionMessage.ToString(), Value = message },
			}, GlobalEventType.ExceptionOccurred.ToString() );
		}
	}
}
