/*
 * A country row mapped to MySQL fields: an indexed non-null ID that defaults to -1, and a name of
 * length 100.
 */
using RalroRo.Tools.MySQL;

public class SRCountry
{
    [MySQLField(Index = true, NotNull = true)]
    public int ID = -1;
    [MySQLField(Length = "100", NotNull = true)]
    public string Name;
}
