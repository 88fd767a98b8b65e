/*
 * Declares an attribute for properties that records a column's caption, default value, primary-key
 * flag and maximum length. The caption comes from the constructor and the rest from named
 * arguments, as SMSContactor's properties use them.
 */
using System;

namespace SelbeDor.MarketingPlatform.SMS.Data
{
    [AttributeUsage( AttributeTargets.Property , Inherited = true )]
    public class PropertyFieldAttribute : Attribute
    {
        string _fieldCaption ;
        object _defaultValue;
        bool _isPrimaryKey;
        /// <summary>
        /// Stays 0 unless MaxLength is set in the attribute usage.
        /// </summary>
        int _maxLength;
        public string FieldCaption
        {
            get { return _fieldCaption; }
            set { _fieldCaption = value; }
        }

        public object DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        public bool IsPrimaryKey
        {
            get { return _isPrimaryKey; }
            set { _isPrimaryKey = value; }
        }

        public int MaxLength
        {
            get { return _maxLength; }
            set { _maxLength = value; }
        }
        /// <summary>
        /// The column type in SQLite: every column holds text.
        /// </summary>
        public Type PhysicTypeForSqlite()
        {
            return typeof(string);
        }

        public PropertyFieldAttribute(string fieldCaption)
        {
            this._fieldCaption = fieldCaption;
        }
    }
}
