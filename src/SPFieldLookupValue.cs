/*
 * Parses and formats a lookup value written as an integer ID and a text part joined by ";#". The
 * string constructor splits at the first delimiter and ToString joins the two parts again. Setting
 * LookupId clears the text, so an ID never keeps text from an earlier one.
 */
namespace ListItemEditor
{
    using System;

    public class SPFieldLookupValue
    {
        public SPFieldLookupValue()
        {
        }

        /// <summary>
        /// Null or empty input leaves ID 0 and empty text. "12;#Apple" gives ID 12 and "Apple",
        /// "12" gives ID 12 and empty text, and "12;#" keeps the empty text. A non-numeric ID part
        /// makes int.Parse throw.
        /// </summary>
        public SPFieldLookupValue(string fieldValue)
        {
            if (string.IsNullOrEmpty(fieldValue))
            {
                return;
            }
            int p = fieldValue.IndexOf(delimiter);
            if (p >= 0)
            {
                this.m_lookupId = int.Parse(fieldValue.Substring(0, p));
                p += delimiter.Length;
                if (p < fieldValue.Length)
                {
                    this.m_lookupValue = fieldValue.Substring(p, fieldValue.Length - p);
                }
            }
            else
            {
                this.m_lookupId = int.Parse(fieldValue);
                this.m_lookupValue = string.Empty;
            }
        }

        public SPFieldLookupValue(int lookupId, string lookupValue)
        {
            this.m_lookupId = lookupId;
            this.m_lookupValue = lookupValue;
        }

        /// <summary>
        /// Unlike the single-string constructor, a non-numeric ID does not throw here; TryParse
        /// leaves the ID at 0.
        /// </summary>
        public SPFieldLookupValue(string lookupId, string lookupValue)
        {
            int.TryParse(lookupId, out this.m_lookupId);
            this.m_lookupValue = lookupValue;
        }
        private int m_lookupId;
        private string m_lookupValue = string.Empty;

        private const string delimiter = ";#";
        public override string ToString()
        {
            return this.m_lookupId.ToString() + SPFieldLookupValue.delimiter + this.m_lookupValue;
        }

        public int LookupId
        {
            get
            {
                return this.m_lookupId;
            }
            set
            {
                this.m_lookupId = value;
                this.m_lookupValue = string.Empty;
            }
        }


        public virtual string LookupValue
        {
            get
            {
                return this.m_lookupValue;
            }
            set
            {
                this.m_lookupValue = value;
            }
        }
    }
}
