/*
 * Serializable container holding a list of entries, each pairing a URL string with a long request
 * time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AnalyticsHolder
{
    public List<AnalyticsEntry> Entries = new List<AnalyticsEntry>();
}

[Serializable]
public class AnalyticsEntry
{
    public string URL;
    public long RequestTime;
}
