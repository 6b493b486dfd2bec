/*
 * Supplies the SQL text for reading, inserting, updating and deleting rows of the
 * cysalinRptInputDataM table, which the generic ADO base class obtains through these protected
 * overrides. Each statement passes its values as parameters named after the columns, and the
 * filtering statements share the same five key filters. The Any, Delete and Update variants pass a
 * base statement plus the caller's fragments to DataBaseExt helpers and return what those produce.
 */
using Core.Repository;
using MyLibrary;
using System;
using System.Data.SqlClient;
using norlaVio.Domain;

namespace norlaVio.Repository
{
    /// <summary>
    /// The class adds no state of its own; the connection details go to the base class.
    /// </summary>
    public class cysalinRptInputDataMRepository : GenericADORepository<cysalinRptInputDataM>, IDisposable
    {
        public cysalinRptInputDataMRepository(string pConnectionString, string pProviderName)
            : base(pConnectionString, pProviderName){ }

        protected override string SelectSQL()
        {
            // Each key filter has the form "column = @p OR @p IS NULL", so a null parameter
            // switches that filter off; with all five keys null every row is returned, sorted by
            // the five key columns.
            return @"
SELECT TOP 100 PERCENT *
    FROM cysalinRptInputDataM A
    WHERE 1 = 1
    --AND (A.bnkBankNo = @bnkBankNo OR @bnkBankNo IS NULL)
    --AND (A.bnksBankSubNo = @bnksBankSubNo OR @bnksBankSubNo IS NULL)
	  AND (A.cysalinDecideSeq = @cysalinDecideSeq OR @cysalinDecideSeq IS NULL)
AND (A.cysalinApplyNo = @cysalinApplyNo OR @cysalinApplyNo IS NULL)
AND (A.cysalinYear = @cysalinYear OR @cysalinYear IS NULL)
AND (A.cysalinApplySeq = @cysalinApplySeq OR @cysalinApplySeq IS NULL)
AND (A.cysalinDecideNo = @cysalinDecideNo OR @cysalinDecideNo IS NULL)

    ORDER BY  A.cysalinDecideSeq ,A.cysalinApplyNo ,A.cysalinYear ,A.cysalinApplySeq ,A.cysalinDecideNo    --A.bnkBankNo, A.bnksBankSubNo
";
        }

        protected override string SelectAnySQL(string pSELECT,string pWHERE,string pORDER)
        {
            // Unlike SelectSQL, this base statement has no key filters, so any filtering comes
            // only from pWHERE as handled by SelectExtension.
            var vREPLACE_SQL = @"
SELECT TOP 100 PERCENT *
    FROM cysalinRptInputDataM A
    WHERE 1 = 1
    ORDER BY  A.cysalinDecideSeq ,A.cysalinApplyNo ,A.cysalinYear ,A.cysalinApplySeq ,A.cysalinDecideNo    ---A.bnkBankNo, A.bnksBankSubNo
";
            return DataBaseExt.SelectExtension(vREPLACE_SQL, pSELECT, pWHERE, pORDER);
        }

        protected override string InsertSQL()
        {
            // Thirteen columns are written, each from a parameter of the same name, so the caller
            // must supply all thirteen parameters.
            return @"
INSERT INTO cysalinRptInputDataM
    (
	--  bnkBankNo, bnksBankSubNo, bnksBankSubName, bnksBankSubAlias, bnksToBankSubNo
    --, bnksToBankSubDate, bnksOldName, bnksMemo, bnksCreateDate, bnksStopFlag
    --, bnksStopDate
	  cysalinYear,
cysalinApplyNo,
cysalinApplySeq,
cysalinDecideNo,
cysalinDecideSeq,
cysalinOtherNumTot,
cysalinSelfNum,
cysalinPeriodStart,
cysalinPeriodEnd,
cysalinExpFinishDate,
cysalinRealFinishDate,
cysalinStartDate,
cysalinEndDate

	)
VALUES
    (
	--@bnkBankNo, @bnksBankSubNo, @bnksBankSubName, @bnksBankSubAlias, @bnksToBankSubNo
    --, @bnksToBankSubDate, @bnksOldName, @bnksMemo, @bnksCreateDate, @bnksStopFlag
    --, @bnksStopDate
	 @cysalinYear,
@cysalinApplyNo,
@cysalinApplySeq,
@cysalinDecideNo,
@cysalinDecideSeq,
@cysalinOtherNumTot,
@cysalinSelfNum,
@cysalinPeriodStart,
@cysalinPeriodEnd,
@cysalinExpFinishDate,
@cysalinRealFinishDate,
@cysalinStartDate,
@cysalinEndDate

	)
";
        }

        protected override string DeleteSQL(string pWHERE)
        {
            // The same rule holds here: a null key widens the delete, and with all five keys null
            // the statement as written matches every row.
            var vREPLACE_SQL = @"
DELETE A
    FROM cysalinRptInputDataM A
    WHERE 1 = 1
    --AND (A.bnkBankNo = @bnkBankNo OR @bnkBankNo IS NULL)
    --AND (A.bnksBankSubNo = @bnksBankSubNo OR @bnksBankSubNo IS NULL)
	AND (A.cysalinDecideSeq = @cysalinDecideSeq OR @cysalinDecideSeq IS NULL)
AND (A.cysalinApplyNo = @cysalinApplyNo OR @cysalinApplyNo IS NULL)
AND (A.cysalinYear = @cysalinYear OR @cysalinYear IS NULL)
AND (A.cysalinApplySeq = @cysalinApplySeq OR @cysalinApplySeq IS NULL)
AND (A.cysalinDecideNo = @cysalinDecideNo OR @cysalinDecideNo IS NULL)

";
            return DataBaseExt.DeleteSqlExtension(vREPLACE_SQL, pWHERE);
        }

        protected override string UpdateSQL(string pSET, string pWHERE)
        {
            // The five key columns appear in both SET and WHERE through one shared parameter, so a
            // matched row keeps its key value. If, say, @cysalinYear is null, the year filter is
            // off and every matched row gets its cysalinYear set to NULL.
            var vREPLACE_SQL = @"
UPDATE A
    SET 
	    -- bnkBankNo = @bnkBankNo
        --,bnksBankSubNo = @bnksBankSubNo
        --,bnksBankSubName = @bnksBankSubName
        --,bnksBankSubAlias = @bnksBankSubAlias
        --,bnksToBankSubNo = @bnksToBankSubNo
        --,bnksToBankSubDate = @bnksToBankSubDate
        --,bnksOldName = @bnksOldName
        --,bnksMemo = @bnksMemo
        --,bnksCreateDate = @bnksCreateDate
        --,bnksStopFlag = @bnksStopFlag
        --,bnksStopDate = @bnksStopDate
		cysalinYear = @cysalinYear,
cysalinApplyNo = @cysalinApplyNo,
cysalinApplySeq = @cysalinApplySeq,
cysalinDecideNo = @cysalinDecideNo,
cysalinDecideSeq = @cysalinDecideSeq,
cysalinOtherNumTot = @cysalinOtherNumTot,
cysalinSelfNum = @cysalinSelfNum,
cysalinPeriodStart = @cysalinPeriodStart,
cysalinPeriodEnd = @cysalinPeriodEnd,
cysalinExpFinishDate = @cysalinExpFinishDate,
cysalinRealFinishDate = @cysalinRealFinishDate,
cysalinStartDate =@cysalinStartDate,
cysalinEndDate =@cysalinEndDate

    FROM cysalinRptInputDataM A
    WHERE 1 = 1
    --AND (A.bnkBankNo = @bnkBankNo OR @bnkBankNo IS NULL)
    --AND (A.bnksBankSubNo = @bnksBankSubNo OR @bnksBankSubNo IS NULL)
	AND (A.cysalinDecideSeq = @cysalinDecideSeq OR @cysalinDecideSeq IS NULL)
AND (A.cysalinApplyNo = @cysalinApplyNo OR @cysalinApplyNo IS NULL)
AND (A.cysalinYear = @cysalinYear OR @cysalinYear IS NULL)
AND (A.cysalinApplySeq = @cysalinApplySeq OR @cysalinApplySeq IS NULL)
AND (A.cysalinDecideNo = @cysalinDecideNo OR @cysalinDecideNo IS NULL)

";
            // The result of UpdateSqlExtension, built from the caller's SET and WHERE fragments,
            // is returned unchanged.
            return DataBaseExt.UpdateSqlExtension(vREPLACE_SQL, pSET, pWHERE);
        }
    }
}
