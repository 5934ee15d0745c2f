/*
 * Checks the helper extensions: string edits, reflection lookups and their per-type cache,
 * reflection calls that differ only in method, a transform shake, a 2D explosion beyond its
 * radius, and the SQL text built for a user. Shake and tween work run through ActionManager and
 * need frames to finish. The SQL builders produce a typed request whose statement quotes names and
 * escapes values.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ActionManagment;
using RalroRo.Extensions;
using RalroRo.Tools.MySQL;
using UnityEngine;
using Xunit;

public class UtilityTests : GameTest
{
    /// <summary>
    /// Each method records its own name, so the test can tell which method a reflection call ran.
    /// </summary>
    public class Fader : MonoBehaviour
    {
        public string Last;

        public void FadeIn()
        {
            Last = "in";
        }

        public void FadeOut()
        {
            Last = "out";
        }
    }

    /// <summary>
    /// First and Second both declare a field A, so a cache keyed only by member name would return
    /// the type looked up first.
    /// </summary>
    private class First
    {
        public int A = 0;
    }

    private class Second
    {
        public int A = 0;
    }

    [Fact]
    public void StringExtensionGeneratesNoSpacesAndEditsLinesAndTextAtTheirEdges()
    {
        Assert.DoesNotContain(' ', StringExtension.Generate(5000));

        List<string> manifest = new List<string> { "<manifest>", "</manifest>" };
        manifest.InsertBefore("</manifest>", "<uses-permission/>");
        Assert.Equal(new[] { "<manifest>", "<uses-permission/>", "</manifest>" }, manifest);

        // With no opening bracket before the closing one the result is empty. In "x]y[z]" the text
        // between the "[" and the next "]" is "z".
        Assert.Equal("", "abc]d".Between("[", "]"));
        Assert.Equal("z", "x]y[z]".Between("[", "]"));

        // RemoveBetween takes out START through the next END, both included; the END that comes
        // before START stays.
        List<string> lines = new List<string> { "END", "a", "START", "b", "END", "c" };
        lines.RemoveBetween("START", "END");
        Assert.Equal(new[] { "END", "a", "c" }, lines);

        // A space goes before the capital letter. Wrap(5) breaks at the space, so "abcde" is on
        // its own line and "fg" follows.
        Assert.Equal("col A", "colA".AddSpacesToColumnName());
        Assert.Equal("abcde" + Environment.NewLine + "fg", "abcde fg".Wrap(5));
    }

    [Fact]
    public void ReflectionExtensionFindsAssemblyAndAttributedFieldsAndCachesPerType()
    {
        Assert.Same(typeof(SRUser).Assembly, ReflectionExtension.GetCachedAssembly("Assembly-CSharp"));
        // SRUser has six fields marked with MySQLFieldAttribute.
        Assert.Equal(6, typeof(SRUser).GetAllFieldsByAttribute(typeof(MySQLFieldAttribute)).Count);
        // Each parameter line gives the position, the full type name and the parameter name.
        Assert.Contains("0 System.Int32 startIndex", typeof(string).GetMethod("Substring", new[] { typeof(int) }).GetParametersInfo(false));

        List<string> log = new List<string>();
        Application.logMessageReceived += (message, stack, type) => log.Add(message);
        typeof(SRUser).LogFields();
        Assert.Contains(log, line => line.Contains("ID: System.Int32"));

        BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
        // The first lookups cache object's ToString and First.A. The later lookups on Exception
        // and Second must still return their own declaring types, which shows the cache is kept
        // per type.
        typeof(object).GetCachedMethod("ToString", flags);
        Assert.Equal(typeof(Exception), typeof(Exception).GetCachedMethod("ToString", flags).DeclaringType);
        typeof(First).GetCachedField("A", flags);
        Assert.Equal(typeof(Second), typeof(Second).GetCachedField("A", flags).DeclaringType);
    }

    [Fact]
    public void ReflectionCallsSharingAMethodNameEachRunTheirOwnMethod()
    {
        Fader fader = new GameObject("Fader").AddComponent<Fader>();
        foreach (string method in new[] { "FadeIn", "FadeOut" })
        {
            // Both calls have the same empty TargetMethodName and differ only in TargetMethod.
            // Last ends as "out", so the second call didn't reuse the first call's method.
            new ReflectionCall { TargetObject = fader, TargetType = typeof(Fader).AssemblyQualifiedName, TargetMethod = method, TargetMethodName = "", Parameters = new List<ReflectionParameter>() }.Invoke();
        }

        Assert.Equal("out", fader.Last);
    }

    [Fact]
    public void ShakeEndsWhereItStartedKeepingZ()
    {
        Transform shaken = new GameObject("Shaken").transform;
        shaken.position = new Vector3(1, 2, 5);
        bool done = false;

        // A 0.2 s shake, after which the finish action has run and the position is back at its
        // start with z unchanged.
        ActionManager.Start(shaken.Shake(0.2f, 1f, 1f, 0.5f, () => done = true));
        Frames(120);

        Assert.True(done);
        Assert.Equal(new Vector3(1, 2, 5), shaken.position);
    }

    [Fact]
    public void ExplosionLeavesABodyBeyondItsRadiusAlone()
    {
        Rigidbody2D body = new GameObject("Body").AddComponent<Rigidbody2D>();
        body.transform.position = new Vector3(10, 0, 0);

        // The body is 10 units from the centre and the radius is 4, so no force is added and the
        // velocity stays zero.
        body.AddExplosionForce(100, Vector3.zero, 4);

        Assert.Equal(Vector2.zero, body.velocity);
    }

    [Fact]
    public void SqlStatementsForAUserQuoteTheirNamesAndEscapeTheirValues()
    {
        string table = nameof(SRUser);
        SRUser user = new SRUser { ID = 7, UserName = "O'Brien" };
        // The same condition on ID is used by both the select and the update.
        MySQLCondition byId = new MySQLCondition { Column = "ID", Operator = MySQLCondition.OperatorType.Equal, Value = user.ID.ToString() };

        MySQLRequest insert = new MySQLInsert
        {
            TableName = table, InsertColumns = new List<string> { "UserId", "UserName" }, InsertValues = new List<string> { user.UserId, user.UserName }
        }.GenerateSqlStatement();
        MySQLRequest select = new MySQLSelect
        {
            TableName = table, SelectColumns = new List<string> { "UserName" }, WhereConditions = new List<MySQLCondition> { byId }
        }.GenerateSqlStatement();
        MySQLRequest update = new MySQLUpdate
        {
            TableName = table, UpdateColumns = new List<string> { "FBName" }, UpdateValues = new List<string> { @"a\b" },
            WhereConditions = new List<MySQLCondition> { byId }
        }.GenerateSqlStatement();
        MySQLCondition noFacebook = new MySQLCondition { Column = "FBID", Operator = MySQLCondition.OperatorType.IsNull };
        MySQLRequest delete = new MySQLDelete { TableName = table, WhereConditions = new List<MySQLCondition> { noFacebook } }.GenerateSqlStatement();

        // Names are quoted in backticks and values in single quotes, with an apostrophe escaped as
        // \' and a backslash doubled. A condition renders with two spaces before its operator, and
        // IS NULL ends with a trailing space.
        Assert.Equal((MySQLRequest.TYPE_INSERT, "INSERT INTO `SRUser` ( `UserId` , `UserName` ) VALUES ( '" + user.UserId + @"' , 'O\'Brien' )"),
                     (insert.Type, insert.SQL));
        Assert.Equal((MySQLRequest.TYPE_SELECT, "SELECT `UserName` FROM `SRUser` WHERE `ID`  = '7'"), (select.Type, select.SQL));
        Assert.Equal((MySQLRequest.TYPE_UPDATE, @"UPDATE `SRUser` SET `FBName` = 'a\\b' WHERE `ID`  = '7'"), (update.Type, update.SQL));
        Assert.Equal((MySQLRequest.TYPE_DELETE, "DELETE FROM `SRUser` WHERE `FBID`  IS NULL "), (delete.Type, delete.SQL));
    }
}
