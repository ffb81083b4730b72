/*
 * Runs a raw SQL text on a context's database connection and returns each result row as a dynamic
 * object whose members are the column names. Named parameters come in as a dictionary, and all
 * rows are read into a list before the reader and command are disposed.
 */
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using Messenger.NetCore.Database;


namespace ValteTra.Core.BusinessLayer
{
    public static class DbContextExtensions
    {
        public static IEnumerable<dynamic> CollectionFromSql(this MessengerDbContext dbContext, string sql, Dictionary<string, object> Parameters = null)
        {
            using (var connection = dbContext.Connection.CreateCommand())
            {
                connection.CommandText = sql;

                // The command uses the context's own connection, which may not be open yet, so it
                // is opened before executing.
                if (connection.Connection.State != ConnectionState.Open)
                {
                    connection.Connection.Open();
                }

                if (Parameters != null)
                {
                    foreach (var param in Parameters)
                    {
                        var dbParameter = connection.CreateParameter();
                        dbParameter.ParameterName = param.Key;
                        dbParameter.Value = param.Value;
                        connection.Parameters.Add(dbParameter);
                    }
                }

                var entities = new List<dynamic>();
                using (var dataReader = connection.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        // Values come straight from the reader, so SQL NULL appears as
                        // DBNull.Value; a result with two columns of the same name makes Add
                        // throw.
                        IDictionary<string, object> expando = new ExpandoObject();
                        for (int fieldCount = 0; fieldCount < dataReader.FieldCount; fieldCount++)
                            expando.Add(dataReader.GetName(fieldCount), dataReader[fieldCount]);
                        entities.Add(expando);
                    }
                }
                return entities;
            }
        }
    }
}
