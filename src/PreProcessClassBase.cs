/*
 * Describes the manifest replacements that a pre-processing step contributes, as key/value
 * entries; the default of null means none, and the string accessors only cast the stored objects.
 */
using System.Collections.Generic;

public abstract class PreProcessClassBase
{
    public class ObjectEntry
    {
        public object Key;
        public object Value;

        public string KeyString
        {
            get { return (string)Key; }
        }

        public string ValueString
        {
            get { return (string)Value; }
        }
    }

    public virtual List<PreProcessClassBase.ObjectEntry> ManifestReplaces
    {
        get { return null; }
    }
}
