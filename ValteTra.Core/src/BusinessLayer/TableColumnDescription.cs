using System.Collections.Generic;
using System.Data;

namespace ValteTra.Core.BusinessLayer
{
    public class TableColumnDescription
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public long Notnull { get; set; }
        public string DfltValue { get; set; }
        public long Pk { get; set; }

        /// <summary>
        /// A missing key throws KeyNotFoundException. notnull and pk must be boxed longs, so an int
        /// or DBNull there throws InvalidCastException, while DBNull in a string column becomes
        /// null through as.
        /// </summary>
        public static TableColumnDescription FromDictionary(IDictionary<string, object> row)
        {
            return new TableColumnDescription
            {
                Name = row["name"] as string,
                Type = row["type"] as string,
                Notnull = (long) row["notnull"],
                DfltValue = row["dflt_value"] as string,
                Pk = (long) row["pk"]
            };
        }

        /// <summary>
        /// Same mapping as FromDictionary, except that a missing column throws ArgumentException
        /// from the DataRow indexer.
        /// </summary>
        public static TableColumnDescription FromDataRow(DataRow row)
        {
            return new TableColumnDescription
            {
                Name = row["name"] as string,
                Type = row["type"] as string,
                Notnull = (long) row["notnull"],
                DfltValue = row["dflt_value"] as string,
                Pk = (long) row["pk"]
            };
        }

        public override string ToString()
        {
            // For example, a column named id of type INTEGER prints as "id INTEGER".
            return Name + " " + Type;
        }
    }

    public class TableDescription
    {
        public string Name { get; set; }
        public string Sql { get; set; }
        public IEnumerable<TableColumnDescription> Columns { get; set; }

        public override string ToString()
        {
            // Enumerates Columns to count it, giving e.g. "users (3 columns)"; a null Columns
            // throws ArgumentNullException.
            return $"{Name} ({System.Linq.Enumerable.Count(Columns)} columns)";
        }
    }
}
