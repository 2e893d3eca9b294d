/*
 * Keys naming the two registered monitoring endpoints, one per queue transport.
 */
namespace Framework.Monitoring.V2.Contract
{
	public enum MonitorEndpointKey
	{
		MonitorRepositoryMsmq,
		MonitorRepositorySrmp,
	}
}
