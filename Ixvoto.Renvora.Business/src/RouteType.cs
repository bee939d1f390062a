/*
 * Reads route kinds from the ActionCodes table, limited to action codes 1, 2 and 3, with their
 * text for the country code passed in as languageID. GetAllRouteTypes and GetItem both go through
 * Load, which adds an optional single-code condition to the query and turns each row into a
 * RouteType whose ID is the code as text. EnumeratedValue maps that text back to an enum value.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Persistence;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// A kind of route (fax, SMS, e-mail): an action code of the ActionCodes table that routes
    /// use, with its text in the language asked for. The ID is the action code as text.
    /// </summary>
    public class RouteType : IRouteType
    {
        /// <summary>
        /// The IN list keeps to the three codes that EnumeratedValue names, so items built by Load
        /// map to Fax, Sms or Email and never to Other.
        /// </summary>
        private const string SELECT_ROUTE_TYPES =
            "SELECT ActionCode, Description FROM ActionCodes WHERE CountryCode = @CountryCode AND ActionCode IN (1, 2, 3)";
        private const string ROUTE_TYPE_CONDITION = " AND ActionCode = @ActionCode";
        private const string ROUTE_TYPE_ORDER = " ORDER BY ActionCode";

        private readonly string _id;
        private string _description = string.Empty;

        internal RouteType(string id)
        {
            _id = id;
        }

        #region IRouteType Members

        public string ID
        {
            get { return _id; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public EnumeratedRouteType EnumeratedValue
        {
            get
            {
                switch (_id)
                {
                    case "1": return EnumeratedRouteType.Fax;
                    case "2": return EnumeratedRouteType.Sms;
                    case "3": return EnumeratedRouteType.Email;
                    default: return EnumeratedRouteType.Other;
                }
            }
        }

        #endregion

        internal static IList<IRouteType> GetAllRouteTypes(int languageID)
        {
            return Load(null, languageID);
        }

        /// <summary>
        /// Returns null when the code is not a route action code (or has no text in this language).
        /// </summary>
        internal static RouteType GetItem(string routeTypeID, int languageID)
        {
            short code;
            // A non-numeric or out-of-range ID such as "abc" or "40000" returns null without
            // querying.
            if (!short.TryParse(routeTypeID, out code)) return null;
            IList<IRouteType> list = Load(code, languageID);
            // Only the first row is used; an empty result gives null.
            return list.Count > 0 ? (RouteType)list[0] : null;
        }

        private static IList<IRouteType> Load(short? actionCode, int languageID)
        {
            List<IRouteType> result = new List<IRouteType>();
            SqlConnection connection = null;
            try
            {
                connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraAM);
                SqlCommand command = connection.CreateCommand();
                command.CommandText = SELECT_ROUTE_TYPES + (actionCode.HasValue ? ROUTE_TYPE_CONDITION : string.Empty) + ROUTE_TYPE_ORDER;
                // The languageID is bound to the CountryCode column.
                command.Parameters.Add("@CountryCode", SqlDbType.Int).Value = languageID;
                if (actionCode.HasValue)
                    command.Parameters.Add("@ActionCode", SqlDbType.SmallInt).Value = actionCode.Value;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The code is read as Int16, so code 2 becomes the ID "2", the form
                        // EnumeratedValue matches.
                        RouteType item = new RouteType(reader.GetInt16(0).ToString());
                        // A NULL description leaves the empty-string default.
                        if (!reader.IsDBNull(1)) item._description = reader.GetString(1);
                        result.Add(item);
                    }
                }
            }
            finally
            {
                // Runs in finally, so the connection is closed even when the query throws.
                ADONETHelper.SQLServer.CloseConnection(connection);
            }
            return result;
        }
    }
}
