/*
 * Single-column record holding a UUID string, marked indexed and non-null with length 100.
 */
using System;
using RalroRo.Tools.MySQL;

public class SRValidityCheck
{
	[MySQLField(Index = true, NotNull = true, Length = "100")]
	public string UUID;
}
