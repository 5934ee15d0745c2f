/*
 * User record whose MySQLField attributes mark ID as an auto-increment primary key and give
 * CreateTime the default CURRENT_TIMESTAMP. ID starts at -1, and UserId starts as a fresh GUID
 * string.
 */
using System;
using RalroRo.Tools.MySQL;

public class SRUser
{
	[MySQLField(PrimaryKey = true, NotNull = true, AutoIncrement = true)]
	public int ID = -1;
	[MySQLField(Length = "100")]
	public string UserId = Guid.NewGuid().ToString();
	[MySQLField(Length = "100", NotNull = true)]
	public string UserName;
	[MySQLField(Length = "100")]
	public string FBName;
	[MySQLField(Length = "100")]
	public string FBID; 
	[MySQLField(DefaultValue = "CURRENT_TIMESTAMP", NotNull = true)]
	public DateTime CreateTime; 
}
