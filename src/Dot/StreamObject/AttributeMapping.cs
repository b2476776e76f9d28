/*
 * Attribute for properties that names a table, a column and a plain name, each a string that
 * starts as "" and is read and written as given.
 */
using System;

namespace Dot.StreamObject
{
    /// <summary>
    /// Only properties can carry it, and by the AttributeUsage defaults a property takes it at most
    /// once.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        private string _TableName = "";
        private string _ColumnName = "";
        private string _Name = "";

        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }

        public string ColumnName
        {
            get { return _ColumnName; }
            set { _ColumnName = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }
}
