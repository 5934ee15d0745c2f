/*
 * Describes what one post-processing step contributes. Subclasses supply TAG and override only the
 * properties they need, and every other property keeps its default of null or false. The start and
 * end tag strings are built from TAG. The nested entry types carry key/value pairs and method
 * overrides as plain data.
 */
using System.Collections.Generic;

using UnityEngine;


public abstract class PostProcessClassBase
{
    public abstract string TAG { get; }
    public virtual bool IsActive
    {
        get { return false; }
    }

    public virtual bool ForceClear
    {
        get { return false; }
    }

    /// <summary>
    /// Adds four spaces of indent and wraps the tag in an XML comment, so a TAG of Ads gives "
    /// &lt;!-- Ads Start --&gt;".
    /// </summary>
    public string XMLStartTag
    {
        get { return "    <!-- " + this.TAG + " Start -->"; }
    }

    public string XMLEndTag
    {
        get { return "    <!-- " + this.TAG + " End -->"; }
    }

    public virtual string InterfaceFile
    {
        get { return null; }
    }

    public virtual string InterfaceFolder
    {
        get { return null; }
    }

    public virtual string InterfaceZip
    {
        get { return null; }
    }

    public virtual string[] Imports
    {
        get { return null; }
    }

    public virtual string[] Permissions
    {
        get { return null; }
    }

    public virtual string[] ProjectProperties
    {
        get { return null; }
    }

    public virtual string[] JarFiles
    {
        get { return null; }
    }

    public virtual bool RequestGooglePlayServicesVersion
    {
        get { return false; }
    }
    public class ObjectEntry
    {
        public object Key;
        public object Value;

        /// <summary>
        /// Casts the stored object, so a Key that is not a string throws InvalidCastException,
        /// while a null Key yields null.
        /// </summary>
        public string KeyString
        {
            get { return (string)Key; }
        }

        public string ValueString
        {
            get { return (string)Value; }
        }
    }

    public class BaseMethodOverride
    {
        public string BaseMethodName;
        public string FunctionName;
        public string Implementation;
    }

    public virtual List<PostProcessClassBase.BaseMethodOverride> BaseMethodOverrides
    {
        get { return null; }
    }

    public virtual List<ObjectEntry> Methods
    {
        get { return null; }
    }

    public virtual List<ObjectEntry> StringsEntries
    {
        get { return null; }
    }

    public virtual List<ObjectEntry> ManifestEntries
    {
        get { return null; }
    }

}
