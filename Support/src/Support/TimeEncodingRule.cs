/*
 * A read-only pair of a time keyword and the TimeEncode it selects; BuildTime in
 * WriteArgumentProcessor scans an array of these for an exact keyword match.
 */
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Support
{
    internal struct TimeEncodingRule
    {
        private string keyword;
        private TimeEncode encoding;

        internal TimeEncodingRule(string keyword, TimeEncode encoding)
        {
            this.keyword = keyword;
            this.encoding = encoding;
        }

        internal string Keyword
        {
            get
            {
                return this.keyword;
            }
        }

        internal TimeEncode Encoding
        {
            get
            {
                return this.encoding;
            }
        }
    }
}
