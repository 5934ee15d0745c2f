using System;

namespace RalroRo.Tools.MySQL
{
    /// <summary>
    /// The database column a field is stored in: key, index, length, null and default rules;
    /// Ignore keeps the field out of the table.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class MySQLFieldAttribute : Attribute
    {
        public bool PrimaryKey;
        public bool AutoIncrement;
        public bool Index;
        public string Length;
        public bool NotNull;
        public bool MediumText;
        public string DefaultValue;
        public bool Ignore;
    }
}
