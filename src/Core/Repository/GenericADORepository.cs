/*
 * Gives entity repositories a shared ADO.NET core: subclasses supply SQL text, and this class runs
 * it on one connection that is opened in the constructor and closed by Dispose. Every operation
 * goes through CreateCommand. It finds each @name in the SQL and binds the same-named property of
 * the argument object, so an entity, an anonymous object or null can serve as parameters. Select
 * copies each result column onto the T property of the same name. SelectAny returns raw columns in
 * a DataTable. Insert, Update and Delete return the provider's affected-row count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Core.Repository
{
    /// <summary>
    /// 泛用ADO.NET資料存取:Repository
    /// </summary>
    public abstract class GenericADORepository<T> where T : new()
    {
        /// <summary>
        /// Opened once and shared by every command this instance creates, until Dispose.
        /// </summary>
        private readonly DbConnection Connection;

        public GenericADORepository(string pConnectionString, string pProviderName)
        {
            // The provider name must already be registered with DbProviderFactories, or GetFactory
            // throws ArgumentException.
            Connection = DbProviderFactories.GetFactory(pProviderName).CreateConnection();
            Connection.ConnectionString = pConnectionString;
            Connection.Open();
        }

        protected abstract String SelectSQL();

        protected abstract String SelectAnySQL(string pSELECT, string pWHERE, string pORDER);

        protected abstract String InsertSQL();

        protected abstract String DeleteSQL(string pWHERE);

        protected abstract String UpdateSQL(string pSET, string pWHERE);

        /// <summary>
        /// 依條件查詢,每筆轉為 T
        /// </summary>
        public List<T> Select(object pParameters)
        {
            var vList = new List<T>();
            using (var vCommand = CreateCommand(SelectSQL(), pParameters))
            using (var vReader = vCommand.ExecuteReader())
            {
                while (vReader.Read())
                {
                    // The new() constraint lets one empty T be built per row before columns are
                    // copied in.
                    var vEntity = new T();
                    for (var i = 0; i < vReader.FieldCount; i++)
                    {
                        // Columns without a public property of exactly that name are skipped
                        // rather than failing.
                        var vProperty = typeof(T).GetProperty(vReader.GetName(i));
                        // NULL columns are not set, so the property keeps its default, which is
                        // null for nullable types.
                        if (vProperty != null && !vReader.IsDBNull(i))
                        {
                            // Convert.ChangeType cannot target Nullable<>, so the inner type is
                            // used. For example, an Int64 value 2024 read for an int? property is
                            // converted to int 2024.
                            var vType = Nullable.GetUnderlyingType(vProperty.PropertyType) ?? vProperty.PropertyType;
                            vProperty.SetValue(vEntity, Convert.ChangeType(vReader.GetValue(i), vType, CultureInfo.InvariantCulture));
                        }
                    }
                    vList.Add(vEntity);
                }
            }
            return vList;
        }

        /// <summary>
        /// 自訂查詢,欄位由 pSELECT 決定
        /// </summary>
        public DataTable SelectAny(string pSELECT, string pWHERE, string pORDER, object pParameters)
        {
            var vTable = new DataTable();
            using (var vCommand = CreateCommand(SelectAnySQL(pSELECT, pWHERE, pORDER), pParameters))
            using (var vReader = vCommand.ExecuteReader())
            {
                // Load takes its columns from the reader, so the table holds only the columns
                // named in the SELECT fragment.
                vTable.Load(vReader);
            }
            return vTable;
        }

        public int Insert(T pEntity)
        {
            // The entity itself is the parameter source, so each @column in the insert SQL reads
            // the matching property.
            return Execute(InsertSQL(), pEntity);
        }

        public int Update(T pEntity, string pSET, string pWHERE)
        {
            // Values for SET and keys for WHERE both come from this one entity.
            return Execute(UpdateSQL(pSET, pWHERE), pEntity);
        }

        public int Delete(object pParameters, string pWHERE)
        {
            return Execute(DeleteSQL(pWHERE), pParameters);
        }

        public void Dispose()
        {
            Connection.Dispose();
        }

        private int Execute(string pSQL, object pParameters)
        {
            using (var vCommand = CreateCommand(pSQL, pParameters))
            {
                return vCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// SQL 中每個 @name(註解除外)取 pParameters 同名屬性的值,沒有時為 DBNull
        /// </summary>
        private DbCommand CreateCommand(string pSQL, object pParameters)
        {
            var vCommand = Connection.CreateCommand();
            vCommand.CommandText = pSQL;
            // Line comments are stripped first, so an @word after -- gets no parameter, and
            // Distinct gives a name used twice a single parameter. For example, "A.cysalinYear =
            // @cysalinYear -- @old" binds only cysalinYear.
            var vNames = Regex.Matches(Regex.Replace(pSQL, "--.*", ""), @"@(\w+)").Select(m => m.Groups[1].Value).Distinct();
            foreach (var vName in vNames)
            {
                var vParameter = vCommand.CreateParameter();
                vParameter.ParameterName = "@" + vName;
                // A null argument object, a missing property or a null value all bind DBNull.
                vParameter.Value = pParameters?.GetType().GetProperty(vName)?.GetValue(pParameters) ?? DBNull.Value;
                vCommand.Parameters.Add(vParameter);
            }
            return vCommand;
        }
    }
}
