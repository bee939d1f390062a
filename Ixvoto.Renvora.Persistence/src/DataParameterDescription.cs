/*
 * Looks up the text description of one parameter for a given model and language in the
 * configuration database. ParametersDescriptionFilter carries the three keys. Select binds them as
 * SQL parameters of a query built from fixed table and column names, and Process returns the
 * description it reads.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Ixvoto.Renvora.Persistence;
using Microsoft.ApplicationBlocks.Data;
using Ixvoto.Trace;
using Ixvoto.Constants;

namespace Ixvoto.Renvora.Persistence
{
    /// <summary>
    /// A plain holder of the three lookup keys, passed to Run.
    /// </summary>
    public class ParametersDescriptionFilter
    {
        #region Properties
        public string IdModel;
        public int Language;
        public int ParamId;
        #endregion Properties
    }

    public class DataParametersDescription : DataAccessObject<string, ParametersDescriptionFilter>
    {

        protected override void Select(ParametersDescriptionFilter pdf)
        {
             // Only names are formatted into the text; for example, the clause for the model key
             // becomes "IDModel = @IDModel", and the values travel as parameters.
             string sqlSelect = string.Format("SELECT {0} FROM {1} WHERE {2} = @{2} AND {3} = @{3} AND {4} = @{4}",
                                                        "Description",
                                                        DataTableConstants.ParameterModelLanguages.TableName,
                                                        "IDModel",
                                                        "IDLanguage",
                                                        "IDParameters");

		    SqlParameter[] parms = new SqlParameter[]
		    {
		        new SqlParameter("@" + "IDModel", pdf.IdModel),
			    new SqlParameter("@" + "IDLanguage", pdf.Language),
			    new SqlParameter("@" + "IDParameters", pdf.ParamId)
		    };

            _dataReader = SqlHelper.ExecuteReader(_connectionConfig, CommandType.Text, sqlSelect, parms);
        }

        protected override string Process()
        {
            string paramDescription = string.Empty; 
            // When several rows match, the last one read wins; when none match, the result is an
            // empty string. The first column is cast straight to string, so it must not be NULL.
            while (_dataReader.Read())
            {
                paramDescription = (string)_dataReader[0];
            }
            
            return paramDescription;
        }

        protected override bool Update(ParametersDescriptionFilter paramObject)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
