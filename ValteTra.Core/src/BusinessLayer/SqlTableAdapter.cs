/*
 * Runs a raw SQL string on the connection of a new database context and copies any result set into
 * a DataTable that a WinForms BindingSource exposes, together with a German status message.
 * Columns are built from the reader's schema table, and then each row is copied field by field by
 * position. The first six characters of the uppercased statement select the message. For INSERT,
 * UPDATE and DELETE, the context saves and the application configuration is reloaded for the
 * current workstation.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;
using Messenger.NetCore.Database;

#endregion

namespace ValteTra.Core.BusinessLayer
{
    public static class SqlTableAdapter
    {
        #region Methods

        public static SqlTableAdapterResult ExecuteSql(string sql)
        {
            var result = new SqlTableAdapterResult
            {
                BindingSource = new BindingSource()
            };

            using (var context = DbFluentModelFactory.Create())
            {
                using (var conn = context.Connection)
                {
                    // The connection the context hands over may already be open, and calling Open
                    // on an open connection throws, so it is opened only when needed.
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }

                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = sql;

                        // The reader is not in a using block; it is closed explicitly near the
                        // end, after RecordsAffected has been read for the message.
                        var reader = cmd.ExecuteReader();

                        //map columns

                        var ds = new DataSet();
                        var table = new DataTable();
                        ds.Tables.Add(table);

                        var schemaTable = reader.GetSchemaTable();

                        // When the schema table is null, the table gets no columns.
                        if (schemaTable != null)
                        {
                            foreach (DataRow row in schemaTable.Rows)
                            {
                                // Each schema row describes one result column; the direct casts
                                // require the provider to fill DataType, IsUnique, AllowDBNull and
                                // IsAutoIncrement with non-null values.
                                var column = new DataColumn
                                {
                                    ColumnName = Convert.ToString(row["ColumnName"]),
                                    DataType = (Type) row["DataType"],
                                    Unique = (bool) row["IsUnique"],
                                    AllowDBNull = (bool) row["AllowDBNull"],
                                    AutoIncrement = (bool) row["IsAutoIncrement"]
                                };

                                table.Columns.Add(column);
                            }
                        }

                        while (reader.Read())
                        {
                            var dataRow = table.NewRow();
                            for (var i = 0; i < reader.FieldCount; i++)
                            {
                                // Values are copied by ordinal, which works because the columns
                                // were added in the same order as the reader's fields.
                                dataRow[i] = reader[i];
                            }

                            table.Rows.Add(dataRow);
                        }

                        result.BindingSource.DataSource = table;

                        // Substring throws ArgumentOutOfRangeException for statements shorter than
                        // six characters, and a leading space shifts the keyword: " insert ..."
                        // yields " INSER" and ends up in the default branch.
                        switch (sql.ToUpperInvariant().Substring(0, 6))
                        {
                            case "INSERT":
                                // The count comes from the reader's RecordsAffected for the
                                // executed statement.
                                result.Message = Extensions.PluralizeFormat("{0} Eintr", "ag", "äge", reader.RecordsAffected) + " hinzugefügt";
                                context.SaveChanges();
                                FileTypes.DlAppConfig.Load(Common.ApplicationParameter.Instance.WorkstationId, true);
                                break;
                            case "UPDATE":
                                result.Message = Extensions.PluralizeFormat("{0} Eintr", "ag", "äge", reader.RecordsAffected) + " aktualisiert";
                                context.SaveChanges();
                                FileTypes.DlAppConfig.Load(Common.ApplicationParameter.Instance.WorkstationId, true);
                                // Unlike INSERT, UPDATE and DELETE detach the table, so the caller
                                // receives only the message.
                                result.BindingSource.DataSource = null;
                                break;
                            case "DELETE":
                                result.Message = Extensions.PluralizeFormat("{0} Eintr", "ag", "äge", reader.RecordsAffected) + " entfernt";
                                context.SaveChanges();
                                FileTypes.DlAppConfig.Load(Common.ApplicationParameter.Instance.WorkstationId, true);
                                result.BindingSource.DataSource = null;
                                break;
                            default:
                                result.Message = "Statement erfolgreich ausgeführt";
                                break;
                        }

                        reader.Close();
                    }
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Carries the grid binding and the user-facing message back to the caller; either may be
        /// empty depending on the statement kind.
        /// </summary>
        public class SqlTableAdapterResult
        {
            #region Properties

            public BindingSource BindingSource { get; set; }
            public string Message { get; set; }

            #endregion
        }
    }
}
