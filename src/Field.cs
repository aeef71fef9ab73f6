/*
 * Holds one field's OLField name, display name and numeric limit, with constructor overloads that
 * fill in whichever values are left out.
 */
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;
using System.Collections.Concurrent;

namespace AlbeVik
{
    struct Field
    {
        public string OLField;
        public string DisplayField;
        /// <summary>
        /// Each overload that takes no limit sets this to zero.
        /// </summary>
        public int FieldLimit;

        public Field(string olField, string displayField, int fieldLimit)
        {
            OLField = olField;
            DisplayField = displayField;
            FieldLimit = fieldLimit;
        }

        /// <summary>
        /// DisplayField reuses olField here, so both names match.
        /// </summary>
        public Field(string olField, int fieldLimit)
        {
            OLField = olField;
            DisplayField = olField;
            FieldLimit = fieldLimit;
        }

        public Field(string olField, string displayField)
        {
            OLField = olField;
            DisplayField = displayField;
            FieldLimit = 0;
        }

        /// <summary>
        /// Same result as new Field(olField, 0): both names equal olField and the limit is zero.
        /// </summary>
        public Field(string olField)
        {
            OLField = olField;
            DisplayField = olField;
            FieldLimit = 0;
        }
    }
}
