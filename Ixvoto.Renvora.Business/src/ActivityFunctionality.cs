/*
 * Loads activity-log functionalities and their actions from the Renvora database, each described
 * by its ModulesStrings text in one language. Load runs one query for the functionalities,
 * optionally narrowed to one id, then one query per functionality for its actions, all on one
 * connection that the finally block closes. After loading, only Description can be changed, and
 * the actions list is handed out as the same list object.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Persistence;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// A functionality of the activity log (LoggingContext) with its actions
    /// (LoggingContextActions); descriptions come from ModulesStrings (module 1) in the language
    /// asked for.
    /// </summary>
    public class ActivityFunctionality : IActivityFunctionality
    {
        /// <summary>
        /// The inner join on ModulesStrings drops any functionality with no text in the given
        /// language for module 1. The string ends without ORDER BY so that the condition and the
        /// order can be appended.
        /// </summary>
        private const string SELECT_FUNCTIONALITIES =
            "SELECT lc.ID, s.StringText FROM LoggingContext lc " +
            " JOIN ModulesStrings s ON lc.IDDictionary = s.IDDictionary " +
            " WHERE s.IDLanguage = @IDLanguage AND s.IDModule = 1 ";
        /// <summary>
        /// Appended only when Load gets an id, and before FUNCTIONALITY_ORDER, because SQL needs
        /// WHERE conditions ahead of ORDER BY.
        /// </summary>
        private const string FUNCTIONALITY_CONDITION = " AND lc.ID = @ID ";
        private const string FUNCTIONALITY_ORDER = " ORDER BY lc.ID";
        private const string SELECT_ACTIONS =
            "SELECT lca.ID, s.StringText FROM LoggingContextActions lca " +
            " JOIN ModulesStrings s ON lca.IDDictionary = s.IDDictionary " +
            " WHERE lca.IDLoggingContext = @IDLoggingContext AND s.IDLanguage = @IDLanguage AND s.IDModule = 1 " +
            " ORDER BY lca.ID";

        private readonly int _id;
        private string _description = string.Empty;
        /// <summary>
        /// Filled by Load; ActivityFunctionalityActions returns this very list, so anything added
        /// through it stays on the object.
        /// </summary>
        private readonly List<IActivityFunctionalityAction> _actions = new List<IActivityFunctionalityAction>();

        internal ActivityFunctionality(int id)
        {
            _id = id;
        }

        #region IActivityFunctionality Members

        public int ID
        {
            get { return _id; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public IList<IActivityFunctionalityAction> ActivityFunctionalityActions
        {
            get { return _actions; }
        }

        #endregion

        internal static IList<IActivityFunctionality> GetAllActivityFunctionalities(int languageID)
        {
            return Load(null, languageID);
        }

        /// <summary>
        /// Returns null when no functionality has this id (or no text in this language).
        /// </summary>
        internal static IActivityFunctionality GetFunctionality(int functionalityID, int languageID)
        {
            IList<IActivityFunctionality> list = Load(functionalityID, languageID);
            return list.Count > 0 ? list[0] : null;
        }

        private static IList<IActivityFunctionality> Load(int? functionalityID, int languageID)
        {
            List<IActivityFunctionality> result = new List<IActivityFunctionality>();
            SqlConnection connection = null;
            try
            {
                connection = ADONETHelper.SQLServer.GetConnection(DataSourceType.RenvoraDB);
                SqlCommand command = connection.CreateCommand();
                command.CommandText = SELECT_FUNCTIONALITIES + (functionalityID.HasValue ? FUNCTIONALITY_CONDITION : string.Empty) + FUNCTIONALITY_ORDER;
                command.Parameters.Add("@IDLanguage", SqlDbType.Int).Value = languageID;
                if (functionalityID.HasValue)
                    command.Parameters.Add("@ID", SqlDbType.Int).Value = functionalityID.Value;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ActivityFunctionality item = new ActivityFunctionality(reader.GetInt32(0));
                        // A NULL text keeps the empty default instead of throwing from GetString.
                        if (!reader.IsDBNull(1)) item._description = reader.GetString(1);
                        result.Add(item);
                    }
                }

                // The action queries start only after the first reader is disposed, because a
                // connection without multiple active result sets allows one open reader at a time.
                // Each functionality adds one more round trip.
                foreach (ActivityFunctionality item in result)
                {
                    command = connection.CreateCommand();
                    command.CommandText = SELECT_ACTIONS;
                    command.Parameters.Add("@IDLoggingContext", SqlDbType.Int).Value = item._id;
                    command.Parameters.Add("@IDLanguage", SqlDbType.Int).Value = languageID;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                            item._actions.Add(new ActivityFunctionalityAction(reader.GetInt32(0), reader.IsDBNull(1) ? string.Empty : reader.GetString(1)));
                    }
                }
            }
            finally
            {
                // Closes the connection whether the queries succeed or throw; exceptions still
                // reach the caller.
                ADONETHelper.SQLServer.CloseConnection(connection);
            }
            return result;
        }
    }
}
