/*
 * Plain data holder linking a sample to a methodic, with code, short name, two statuses and a
 * display label.
 */
using DataAccess.Enums;

namespace DataAccess.Entities
{
    public class SampleMethodic
    {
        public long Id { get; set; }
        public long MethodicId { get; set; }
        public long SampleId { get; set; }
        public string Code { get; set; }
        public string ShortName { get; set; }
        public MethodicStatus MethodicStatus { get; set; }
        public OrderStatus OrderStatus { get; set; }
        public long IdTaskMethodic { get; set; }

        public string NameNCode
        {
            // ShortName "PCR" and Code "12" give "PCR(12)"; a null part formats as empty text.
            get { return string.Format("{0}({1})", this.ShortName, this.Code); }
        }

    }

}
