/*
 * Shared artifact type ids count down from short.MaxValue (32767), so each fits the Int16
 * ArtifactTypeId of Artifact despite the int base type.
 */
using System.Runtime.Serialization;

namespace Framework.Monitoring.V2.Contract
{
	[DataContract]
	public enum GlobalArtifactType: int
	{
		[EnumMember]
		ServiceUri				  = short.MaxValue,

		[EnumMember]
		AverageExecutionDuration  = short.MaxValue-1,

		[EnumMember]
		CurrentActiveWork		  = short.MaxValue-2,

		[EnumMember]
		StackTrace				  = short.MaxValue-3,

		[EnumMember]
		ExceptionType			  = short.MaxValue-4,

		[EnumMember]
		ExceptionMessage		  = short.MaxValue-5
	}
}
