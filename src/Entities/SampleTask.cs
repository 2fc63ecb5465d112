using System;

namespace DataAccess.Entities
{
    /// <summary>
    /// Row of SampleTaskProvider: a sample result with its sample, order, methodic and patient.
    /// The patient columns come from a left join and are null for a sample without a patient.
    /// </summary>
    public class SampleTask
    {
        public long Id { get; set; }
        public string Prefix { get; set; }
        public string Number { get; set; }
        public string Suffix { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime SamplingDate { get; set; }
        public string PatientInfo { get; set; }
        public string PatientInfoEx { get; set; }
        public string PatientExtId { get; set; }
        public long? IdPatient { get; set; }
        public string MethodicName { get; set; }
        public long IdMethodic { get; set; }
        public int ResultStatus { get; set; }
        public long IdTask { get; set; }
        public long IdResult { get; set; }
        public long IdOrder { get; set; }
    }
}
