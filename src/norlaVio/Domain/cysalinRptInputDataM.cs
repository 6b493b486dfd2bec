/*
 * Holds the same report input record as its DTO counterpart, with identical property names and
 * types, as serializable properties that carry no behaviour.
 */
using System;

namespace norlaVio.Domain
{
    [Serializable]
    public class cysalinRptInputDataM
    {
        /// <summary>
        /// The five Int32 properties are not nullable, so an instance built without setting them
        /// carries 0 in each, while the decimal and date properties below stay null.
        /// </summary>
        public Int32 cysalinYear { get; set; }

        public Int32 cysalinApplyNo { get; set; }

        public Int32 cysalinApplySeq { get; set; }

        public Int32 cysalinDecideNo { get; set; }

        public Int32 cysalinDecideSeq { get; set; }

        public Decimal? cysalinOtherNumTot { get; set; }

        public Decimal? cysalinSelfNum { get; set; }

        public DateTime? cysalinPeriodStart { get; set; }

        public DateTime? cysalinPeriodEnd { get; set; }

        public DateTime? cysalinExpFinishDate { get; set; }

        public DateTime? cysalinRealFinishDate { get; set; }

        public DateTime? cysalinStartDate { get; set; }

        public DateTime? cysalinEndDate { get; set; }

    }
}
