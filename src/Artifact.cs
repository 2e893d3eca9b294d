/*
 * Serializable monitored datum: a 16-bit type id, its type name and a string value, sent with
 * monitoring events.
 */
using System;
using System.Runtime.Serialization;

namespace Framework.Monitoring.V2.Contract
{
    [DataContract]
    public class Artifact
    {
        [DataMember]
        public Int16 ArtifactTypeId { get; set; }

        [DataMember]
        public string ArtifactType { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
