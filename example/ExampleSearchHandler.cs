using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Web.UI.WebControls;

namespace Gateway.WebServiceToolkitVersion2.Example
{
    /// <summary>
    /// Builds the example's commands against the records table, taking every value as a parameter.
    /// </summary>
    public class ExampleSearchHandler : SearchHandler
    {
        /// <summary>
        /// Returns the command that selects the record with the given uid.
        /// </summary>
        public override List<DbCommand> BuildSingleRecordSearchCommand(string recordID)
        {
            DbCommand command = GenericDataAccess.GetDbCommand();
            command.CommandText = "SELECT * FROM records WHERE uid = @uid";
            AddParameter(command, "@uid", recordID);
            return new List<DbCommand> { command };
        }
        /// <summary>
        /// Returns the command that selects the records matching the free text, the thesaurus
        /// items (with their child terms) and the grid reference box of the search message.
        /// </summary>
        public override List<DbCommand> BuildSearchCommand(SearchMessage searchMessage)
        {
            DbCommand command = GenericDataAccess.GetDbCommand();
            StringBuilder sql = new StringBuilder(
                "SELECT uid, name, monument_type, easting, northing FROM records WHERE 1 = 1");
            if (searchMessage.What != string.Empty)
            {
                sql.Append(" AND UPPER(name) LIKE @what");
                AddParameter(command, "@what", "%" + searchMessage.What + "%");
            }
            if (searchMessage.WhatThesaurusItems.Count > 0)
            {
                List<string> selected = new List<string>();
                foreach (ListItem item in searchMessage.WhatThesaurusItems)
                {
                    selected.Add(item.Text);
                }
                List<string> terms = new List<string>();
                GetChildTerms(selected, ref terms);
                List<string> names = new List<string>();
                for (int i = 0; i < terms.Count; i++)
                {
                    names.Add("@term" + i);
                    AddParameter(command, "@term" + i, terms[i]);
                }
                sql.Append(" AND monument_type IN (" + string.Join(", ", names) + ")");
            }
            if (searchMessage.WhereGridRef != string.Empty)
            {
                int easting;
                int northing;
                SpatialHelper.SpiltTwelveDigitGridref(searchMessage.WhereGridRef, out easting, out northing);
                Boundaries box = SpatialHelper.GetRadiusValues(easting, northing, int.Parse(searchMessage.WhereRange));
                sql.Append(" AND easting BETWEEN @west AND @east AND northing BETWEEN @south AND @north");
                AddParameter(command, "@west", box.West);
                AddParameter(command, "@east", box.East);
                AddParameter(command, "@south", box.South);
                AddParameter(command, "@north", box.North);
            }
            command.CommandText = sql.Append(" ORDER BY uid").ToString();
            return new List<DbCommand> { command };
        }
        /// <summary>
        /// Adds a named parameter holding the value to the command.
        /// </summary>
        private static void AddParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
