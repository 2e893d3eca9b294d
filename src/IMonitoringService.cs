/*
 * One-way WCF contract for reporting a monitoring event with its artifacts; callers do not wait
 * for a reply.
 */
using System.ServiceModel;
using System;
using ArtifactType = System.Int16;
using EventType = System.Int16;

namespace Framework.Monitoring.V2.Contract
{
	[ServiceContract]
	public interface IMonitoringService
	{
		[OperationContract( IsOneWay = true )]
		void Monitor( string originatingServiceType, DateTime timestamp, EventType eventTypeId, Artifact[] dataMonitored, string eventType = null );
	}
}
