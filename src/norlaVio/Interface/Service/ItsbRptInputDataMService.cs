/*
 * Declares a contract for deleting data matched by five integer key values.
 */
namespace norlaVio.Interface.Service
{
    public interface ItsbRptInputDataMService
    {
        int DeleteDataByKeys(int ptsbDecideSeq, int ptsbApplyNo, int ptsbYear, int ptsbApplySeq, int ptsbDecideNo);
    }
}
