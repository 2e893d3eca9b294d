/*
 * Shared event type ids count down from short.MaxValue, so each fits the Int16 eventTypeId passed
 * to Monitor.
 */
using System.Runtime.Serialization;
namespace Framework.Monitoring.V2.Contract
{

	[DataContract]
	public enum GlobalEventType: int
	{
		[EnumMember]
		ConcurrentWorkNearThreshold = short.MaxValue,

		[EnumMember]
		ConcurrentWorkOverThreshold = short.MaxValue-1,

		[EnumMember]
		AverageExecutionDurationTooHigh = short.MaxValue-2,

		[EnumMember]
		ExceptionOccurred = short.MaxValue-3,
	}
}
