using System;

namespace RalroRo.Tools.MySQL
{
    /// <summary>
    /// The database table a class is stored in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableNameAttribute : Attribute
    {
        public readonly string Name;

        public TableNameAttribute(string name)
        {
            Name = name;
        }
    }
}
