/*
 * Splices caller fragments into a repository's base SQL, and a null or empty fragment leaves that
 * part unchanged. The select form swaps the first * for a column list, appends the WHERE fragment
 * and replaces everything from the last ORDER BY. The delete form appends the WHERE fragment as
 * "AND (…)", so the base SQL must end inside a WHERE clause. The update form replaces everything
 * between SET and FROM.
 */
namespace MyLibrary
{
    /// <summary>
    /// 依呼叫端給的片段擴充 Repository 的 SQL 語法;空白片段不改變 SQL
    /// </summary>
    public static class DataBaseExt
    {
        public static string SelectExtension(string pSQL, string pSELECT, string pWHERE, string pORDER)
        {
            // pSQL must contain ORDER BY. Otherwise the index is -1 and Substring throws.
            var vOrder = pSQL.LastIndexOf("ORDER BY");
            var vSQL = pSQL.Substring(0, vOrder);
            if (!string.IsNullOrEmpty(pSELECT))
            {
                var vStar = vSQL.IndexOf('*');
                // For example, "SELECT * FROM t A WHERE 1=1 ORDER BY x" with "A.a, A.b" becomes
                // "SELECT A.a, A.b FROM t A WHERE 1=1 ".
                vSQL = vSQL.Substring(0, vStar) + pSELECT + vSQL.Substring(vStar + 1);
            }
            vSQL = DeleteSqlExtension(vSQL, pWHERE);
            return vSQL + (string.IsNullOrEmpty(pORDER) ? pSQL.Substring(vOrder) : "\n    ORDER BY " + pORDER + "\n");
        }

        public static string DeleteSqlExtension(string pSQL, string pWHERE)
        {
            return string.IsNullOrEmpty(pWHERE) ? pSQL : pSQL + "\n    AND (" + pWHERE + ")\n";
        }

        public static string UpdateSqlExtension(string pSQL, string pSET, string pWHERE)
        {
            var vSQL = pSQL;
            if (!string.IsNullOrEmpty(pSET))
            {
                var vSet = pSQL.IndexOf("SET") + 3;
                // For example, "UPDATE A SET x = @x, y = @y FROM t A WHERE k = @k" with "x = @x"
                // keeps only the x assignment ahead of FROM.
                vSQL = pSQL.Substring(0, vSet) + " " + pSET + "\n    " + pSQL.Substring(pSQL.IndexOf("FROM"));
            }
            return DeleteSqlExtension(vSQL, pWHERE);
        }
    }
}
