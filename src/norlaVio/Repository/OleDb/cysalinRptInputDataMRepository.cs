/*
 * Provides the SQL text that the generic ADO repository base runs against the cysalinRptInputDataM
 * table for plain and custom selects, inserts, deletes and updates. The key filters all use the
 * form "column = @p OR @p IS NULL", so a null parameter turns that filter off rather than matching
 * only nulls. The custom variants hand their base statement and the caller's fragments to
 * DataBaseExt helpers, and the class itself keeps no state.
 */
using System;
using System.Data.OleDb;

using Core.Repository;
using Core.Service;
using Core.Utility;
using Core.Domain;
using MyLibrary;

using norlaVio.Domain;

namespace norlaVio.Repository
{
    /// <summary>
    /// 農會核定通知單資料檔(cysalinRptInputDataM):Repository
    /// </summary>

    public class cysalinRptInputDataMRepository : GenericADORepository<cysalinRptInputDataM>, IDisposable
    {
        /// <summary>
        /// Passes the connection string and provider name straight to the base, which holds them.
        /// </summary>
        public cysalinRptInputDataMRepository(string pConnectionString, string pProviderName)
            : base(pConnectionString, pProviderName)
        {

        }

        #region SelectSQL(生成SELECT語法)
        protected override String SelectSQL()
        {
            // With @cysalinYear set and the other four key parameters null, every row for that
            // year is returned, sorted by the five key columns in the order shown.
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
        /// <summary>
        /// 生成自訂查詢的SQL語法
        /// </summary>
        protected override String SelectAnySQL(string pSELECT, string pWHERE, string pORDER)
        {
            // Carries no key filters, so all row selection comes from the caller's fragments;
            // "WHERE 1 = 1" gives appended conditions a clause to join with an AND.
            string str = @"
SELECT TOP 100 PERCENT *
    FROM cysalinRptInputDataM A
    WHERE 1 = 1
    ORDER BY  A.cysalinDecideSeq ,A.cysalinApplyNo ,A.cysalinYear ,A.cysalinApplySeq ,A.cysalinDecideNo    ---A.bnkBankNo, A.bnksBankSubNo
";
            // The merged statement comes from DataBaseExt.SelectExtension, which receives the
            // caller's select, where and order fragments.
            return DataBaseExt.SelectExtension(str, pSELECT, pWHERE, pORDER);
        }
        #endregion
        #region InsertSQL(生成新增的SQL語法)
        protected override String InsertSQL()
        {
            // Writes thirteen columns, each bound to a parameter of the same name, so every one of
            // those parameters has to be supplied.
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
        #endregion
        #region DeleteSQL(生成刪除的SQL語法)
        protected override String DeleteSQL(string pWHERE)
        {
            // If all five key parameters are null, this text on its own matches every row, so any
            // narrowing must come from the key values or from pWHERE.
            string str = @"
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
            // The final delete statement comes from DataBaseExt.DeleteSqlExtension, which receives
            // this text and the caller's pWHERE.
            return DataBaseExt.DeleteSqlExtension(str, pWHERE);
        }
        #endregion
        #region UpdateSQL(生成修改的SQL語法)
        protected override String UpdateSQL(string pSET, string pWHERE)
        {
            // The five key columns use the same parameters in SET and in WHERE. A null key
            // parameter therefore removes that filter and also writes null into that column on
            // every matched row. A non-null one only rewrites the value the row already has.
            string str = @"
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
cysalinStartDate = @cysalinStartDate,
cysalinEndDate = @cysalinEndDate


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
            // The final update statement comes from DataBaseExt.UpdateSqlExtension, which receives
            // this text, pSET and pWHERE.
            return DataBaseExt.UpdateSqlExtension(str, pSET, pWHERE);
        }
        #endregion

    }
}
