/*
 * Declares the MySQL mapping for a per-class backup row and two lightweight markers used around
 * syncing.
 */
using RalroRo.Tools.MySQL;
using System;

/// <summary>
/// Rows map to the ClassBackup table, with one row per ClassName as the primary key.
/// </summary>
[Serializable]
[TableName("ClassBackup")]
public class SyncableClass : SyncableObject
{
	[MySQLField(PrimaryKey = true, Length = "100", NotNull = true)]
	public string ClassName;

	/// <summary>
	/// MediumText gives the serialized payload room beyond the plain length limits used by the
	/// other columns.
	/// </summary>
	[MySQLField(MediumText=true)]
	public string SerializedClass;

	[MySQLField(Length = "200")]
	public string UserName;

	/// <summary>
	/// The platform id columns are NOT NULL but not part of the key.
	/// </summary>
	[MySQLField(PrimaryKey = false, Length = "100", NotNull = true)]
	public string FacebookId;
	[MySQLField(PrimaryKey = false, Length = "100", NotNull = true)]
	public string iOSGCId;
	[MySQLField(PrimaryKey = false, Length = "100", NotNull = true)]
	public string GoogleGCId;
	[MySQLField(PrimaryKey = false, Length = "100", NotNull = true)]
	public string AmazonGCId;

	[MySQLField(Length = "200")]
	public string UserId;
}


/// <summary>
/// Has no members and can only be put on classes.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class SyncableClassAttribute : Attribute
{
}


[Serializable]
public class SynchronizedObject
{
	/// <summary>
	/// Synced is excluded from the MySQL columns.
	/// </summary>
	[MySQLField(Ignore = true)]
	public bool Synced;
}
