/*
 * Score record described by MySQLField attributes. Each instance gets a fresh GUID as its UUID,
 * and that field is marked Ignore.
 */
using System;
using RalroRo.Tools.MySQL;
public class SRScore
{
	[MySQLField(Ignore = true)]
	public string UUID = Guid.NewGuid().ToString();
	[MySQLField(Index = true, NotNull = true)]
	public int UserID;
	[MySQLField(NotNull = true)]
	public int CountryID;
	[MySQLField(NotNull = true)]
	public int Score;
}
