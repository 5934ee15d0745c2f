/*
 * Describes SQL statements as plain data objects and turns them into MySQL text through the
 * GenerateSqlStatement extension method. A caller fills a MySQLSelect, MySQLUpdate, MySQLInsert or
 * MySQLDelete with a table name, column lists, values and MySQLCondition entries, then calls
 * GenerateSqlStatement. That method picks its branch from the runtime type and returns a
 * MySQLRequest holding the SQL string and a TYPE_ constant naming the statement kind. Identifiers
 * are wrapped in backticks and values in single quotes, each passed through its own escape helper
 * first. Multiple conditions are always joined with AND.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;

public class MySQLBaseQuery
{
    /// <summary>
    /// Every branch of GenerateSqlStatement escapes this name and wraps it in backticks.
    /// </summary>
    public string TableName;
}

public class MySQLQuery
{
    public string Query;
}

public class MySQLSelect : MySQLBaseQuery
{
    /// <summary>
    /// These conditions are joined with AND into a WHERE clause; a null or empty list leaves the
    /// clause out.
    /// </summary>
    public List<MySQLCondition> WhereConditions;
    /// <summary>
    /// A null or empty list selects every column with *.
    /// </summary>
    public List<string> SelectColumns;
}

public class MySQLUpdate : MySQLBaseQuery
{
    /// <summary>
    /// Paired by index with UpdateValues, so UpdateValues needs at least as many entries as this
    /// list.
    /// </summary>
    public List<string> UpdateColumns;
    public List<string> UpdateValues;
    public List<MySQLCondition> WhereConditions;
}

public class MySQLInsert : MySQLBaseQuery
{
    /// <summary>
    /// True emits REPLACE INTO in place of INSERT INTO.
    /// </summary>
    public bool Replace;
    /// <summary>
    /// This list and InsertValues must both be non-null, because their Count is read without a
    /// check. The two lists are written out independently of each other.
    /// </summary>
    public List<string> InsertColumns;
    public List<string> InsertValues;
}

public class MySQLDelete : MySQLBaseQuery
{
    /// <summary>
    /// A null or empty list emits DELETE with no WHERE clause, which matches every row in the
    /// table.
    /// </summary>
    public List<MySQLCondition> WhereConditions;
}

public class MySQLCondition
{
    /// <summary>
    /// Ignored when Operator is IsNull or NotNull.
    /// </summary>
    public string Column;
    public string Value;

    public enum OperatorType
    {
        Less,
        LessEqual,
        Equal,
        GreaterEqual,
        Greater,
        NotNull,
        IsNull
    }

    public OperatorType Operator;
}



public class MySQLRequest
{
    public string SQL;
    /// <summary>
    /// GenerateSqlStatement sets these tags: 0 for select, 1 for update, 2 for insert, 3 for
    /// delete.
    /// </summary>
    public const int TYPE_SELECT = 0;
    public const int TYPE_UPDATE = 1;
    public const int TYPE_INSERT = 2;
    public const int TYPE_DELETE = 3;
    
    public int Type;
}

public static class MySQLHelper
{
    /// <summary>
    /// Tests the query against each subclass with as; any other type, including a plain
    /// MySQLBaseQuery, yields null. For example, columns id and name from table users with id Equal
    /// 5 yield SELECT `id` , `name` FROM `users` WHERE `id`  = '5'.
    /// </summary>
    public static MySQLRequest GenerateSqlStatement(this MySQLBaseQuery query)
    {
        var select = query as MySQLSelect;

        if (select != null)
        {
            string sqlCommand = "SELECT ";

            if (select.SelectColumns != null && select.SelectColumns.Count > 0)
            {
                for (int i = 0; i < select.SelectColumns.Count; i++)
                {
                    // The separator goes before every item except the first; each list below is
                    // built the same way.
                    if (i > 0)
                    {
                        sqlCommand += " , ";
                    }
                    sqlCommand += "`" + EscapeIdentifier(select.SelectColumns[i]) + "`";
                }
            }
            else
            {
                sqlCommand += "*";
            }

            sqlCommand += " FROM `" + EscapeIdentifier(query.TableName) + "`";

            if (select.WhereConditions != null && select.WhereConditions.Count > 0)
            {
                sqlCommand += " WHERE ";
                for (int i = 0; i < select.WhereConditions.Count; i++)
                {
                    if (i > 0)
                    {
                        sqlCommand += " AND ";
                    }
                    sqlCommand += GenerateCondition(select.WhereConditions[i]);
                }
            }

            return new MySQLRequest { SQL = sqlCommand, Type = MySQLRequest.TYPE_SELECT };
        }

        var update = query as MySQLUpdate;

        if (update != null)
        {

            string sqlCommand = "UPDATE `" + EscapeIdentifier(update.TableName) + "` SET ";
            if (update.UpdateColumns != null && update.UpdateColumns.Count>0)
            {
                for(int i = 0; i< update.UpdateColumns.Count; i++)
                {
                    if (i > 0)
                    {
                        sqlCommand += " , ";
                    }
                    // Every value is single-quoted, so numbers are also sent as string literals.
                    sqlCommand += "`" + EscapeIdentifier(update.UpdateColumns[i]) + "` = '" + EscapeValue(update.UpdateValues[i]) +"'";

                }


            }

            if (update.WhereConditions != null && update.WhereConditions.Count > 0)
            {
                sqlCommand += " WHERE ";
                for (int i = 0; i < update.WhereConditions.Count; i++)
                {
                    if (i > 0)
                    {
                        sqlCommand += " AND ";
                    }
                    sqlCommand += GenerateCondition(update.WhereConditions[i]);
                }
            }

            return new MySQLRequest { SQL = sqlCommand, Type = MySQLRequest.TYPE_UPDATE };
        }

        var insert = query as MySQLInsert;
        if (insert != null)
        {
            // Both forms share the same column and value lists that follow.
            string sqlCommand = (insert.Replace) ? "REPLACE INTO " : "INSERT INTO ";
            sqlCommand += "`" + EscapeIdentifier(insert.TableName) + "` ( ";
            for (int i = 0; i < insert.InsertColumns.Count; i++)
            {
                if (i > 0)
                {
                    sqlCommand += " , ";
                }
                sqlCommand += "`" + EscapeIdentifier(insert.InsertColumns[i]) + "`";
            }

            sqlCommand +=" ) VALUES ( ";

            for (int i = 0; i < insert.InsertValues.Count; i++)
            {
                if (i > 0)
                {
                    sqlCommand += " , ";
                }
                sqlCommand += "'" + EscapeValue(insert.InsertValues[i]) + "'";
            }

            sqlCommand += " )";

            return new MySQLRequest { SQL = sqlCommand, Type = MySQLRequest.TYPE_INSERT };
        }

        var delete = query as MySQLDelete;
        if (delete != null)
        {
            string sqlCommand = "DELETE FROM `" + EscapeIdentifier(delete.TableName) + "`";

            if (delete.WhereConditions != null && delete.WhereConditions.Count > 0)
            {
                sqlCommand += " WHERE ";
                for (int i = 0; i < delete.WhereConditions.Count; i++)
                {
                    if (i > 0)
                    {
                        sqlCommand += " AND ";
                    }
                    sqlCommand += GenerateCondition(delete.WhereConditions[i]);
                }
            }

            return new MySQLRequest { SQL = sqlCommand, Type = MySQLRequest.TYPE_DELETE };
        }

        return null;
    }

    /// <summary>
    /// Builds the column, then the operator, then the quoted value. The column keeps a trailing
    /// space and each operator carries its own spaces, so Equal gives `id`  = '5' with two spaces.
    /// IsNull and NotNull end the condition with no value.
    /// </summary>
    private static string GenerateCondition(MySQLCondition parameter)
    {

        string sqlCommand = "`" + EscapeIdentifier(parameter.Column) + "` ";

        switch (parameter.Operator)
        {
            case MySQLCondition.OperatorType.Less:
                sqlCommand += " < ";
                break;
            case MySQLCondition.OperatorType.LessEqual:
                sqlCommand += " <= ";
                break;
            case MySQLCondition.OperatorType.Equal:
                sqlCommand += " = ";
                break;
            case MySQLCondition.OperatorType.GreaterEqual:
                sqlCommand += " >= ";
                break;
            case MySQLCondition.OperatorType.Greater:
                sqlCommand += " > ";
                break; 
            case MySQLCondition.OperatorType.IsNull:
                sqlCommand += " IS NULL ";
                break;
            case MySQLCondition.OperatorType.NotNull:
                sqlCommand += " IS NOT NULL ";
                break;
        }

        if (parameter.Operator != MySQLCondition.OperatorType.IsNull && parameter.Operator != MySQLCondition.OperatorType.NotNull)
        {
            // A null Value stays null after EscapeValue and adds nothing to the string, giving ''.
            sqlCommand += "'" + EscapeValue(parameter.Value) + "'";
        }
        return sqlCommand;
    }

    private static string EscapeValue(string value)
    {
        // Backslashes are doubled before quotes get their backslash, so the escapes just added are
        // not doubled again: a\b'c becomes a\\b\'c. A null value is returned as null.
        return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
    }

    private static string EscapeIdentifier(string identifier)
    {
        // Doubles each backtick so it stays inside the quoted name: my`col becomes my``col.
        return identifier == null ? null : identifier.Replace("`", "``");
    }
}
