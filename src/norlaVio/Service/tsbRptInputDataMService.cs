/*
 * Deletes one row by its five key columns. Each call builds its own repository, and so its own
 * connection, and disposes it before returning the deleted-row count.
 */
using norlaVio.Interface.Service;
using norlaVio.Repository;

namespace norlaVio.Service
{
    /// <summary>
    /// 農會核定通知單資料檔(cysalinRptInputDataM):Service
    /// </summary>
    public class tsbRptInputDataMService : ItsbRptInputDataMService
    {
        private readonly string ConnectionString;

        private readonly string ProviderName;

        public tsbRptInputDataMService(string pConnectionString, string pProviderName)
        {
            ConnectionString = pConnectionString;
            ProviderName = pProviderName;
        }

        public int DeleteDataByKeys(int ptsbDecideSeq, int ptsbApplyNo, int ptsbYear, int ptsbApplySeq, int ptsbDecideNo)
        {
            using (var vRepository = new cysalinRptInputDataMRepository(ConnectionString, ProviderName))
            {
                // The parameter order differs from the key order. For example, (4, 2, 2024, 1, 3)
                // means decide seq 4, apply no 2, year 2024, apply seq 1, decide no 3.
                var vKeys = new { cysalinDecideSeq = ptsbDecideSeq, cysalinApplyNo = ptsbApplyNo, cysalinYear = ptsbYear, cysalinApplySeq = ptsbApplySeq, cysalinDecideNo = ptsbDecideNo };
                // A null WHERE leaves only the key filter. A key set that matches nothing gives 0.
                return vRepository.Delete(vKeys, null);
            }
        }
    }
}
