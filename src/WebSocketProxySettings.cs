/*
 * Stores WebSocket server entries and which one is selected, and checks whether the selected entry
 * can be used.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class WebSocketEntry
{
	public string URL;
	public string Port;

	public bool IsValid
	{
		// Valid only when both URL and Port are non-empty; the port is checked as text, not as a
		// number.
		get { return !(string.IsNullOrEmpty(URL) || string.IsNullOrEmpty(Port)); }
	}
}

public class WebSocketProxySettings : ProxySettingsBase<WebSocketProxySettings>
{
	public int SelectedEntry;
	public List<WebSocketEntry> Entries;
	public bool HasValidSetting
	{
		get
		{
			// The bounds checks run before the indexing, so an out-of-range SelectedEntry returns
			// false instead of throwing.
			return IsEnabled && Allowed && SelectedEntry >= 0 && SelectedEntry < Entries.Count && Entries[SelectedEntry].IsValid;
		}

	}

	public WebSocketEntry CurrentEntry
	{
		get
		{
			// Returns null for an out-of-range selection such as -1, without checking whether the
			// entry is valid.
			return (SelectedEntry >= 0 && SelectedEntry < Entries.Count) ? Entries[SelectedEntry]:null;
		}
	}

}
