/*
 * Returns one more than the largest apply number stored for a year, or 1 when that year has no
 * rows, using a connection opened and closed within each call.
 */
using System;
using System.Data.Common;

namespace norlaVio.DAT
{
    public class norlaVio01
    {
        /// <summary>
        /// 取得該年度下一個系統編號(最大申請編號加一)
        /// </summary>
        public int getSystemNo(int tmpDefault_Year, string tmpConnectionTxt)
        {
            // The provider name is fixed here, so that name must be registered before the first
            // call.
            using (var tmpConnection = DbProviderFactories.GetFactory("System.Data.SqlClient").CreateConnection())
            {
                tmpConnection.ConnectionString = tmpConnectionTxt;
                tmpConnection.Open();
                var tmpCommand = tmpConnection.CreateCommand();
                // COALESCE turns the NULL MAX of an empty year into 0. For years with apply
                // numbers 1, 2 and 2 the result is 3.
                tmpCommand.CommandText = "SELECT COALESCE(MAX(cysalinApplyNo), 0) + 1 FROM cysalinRptInputDataM WHERE cysalinYear = @cysalinYear";
                var tmpParameter = tmpCommand.CreateParameter();
                tmpParameter.ParameterName = "@cysalinYear";
                tmpParameter.Value = tmpDefault_Year;
                tmpCommand.Parameters.Add(tmpParameter);
                // Convert.ToInt32 accepts whatever numeric type the provider returns for the
                // scalar.
                return Convert.ToInt32(tmpCommand.ExecuteScalar());
            }
        }
    }
}
