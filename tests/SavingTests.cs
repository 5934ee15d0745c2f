using System;
using System.IO;
using System.Text;
using Player;
using RalroRo.Helpers;
using UnityEngine;
using Xunit;

public class SavingTests : GameTest
{
    [Serializable]
    public class SavedProbe : SyncableObject
    {
        public int Kept;
        [JsonIgnore(JsonIgnoreWhen.Always)] public int Hidden;
        [JsonIgnore(JsonIgnoreWhen.Serializing)] public int NotWritten;
        [JsonIgnore(JsonIgnoreWhen.Deserializing)] public int NotRead;
        [JsonIgnore(JsonIgnoreWhen.DefaultValue)] public string Optional;
    }

    public SavingTests()
    {
        StorageManager.ClearAll();
    }

    [Fact]
    public void JsonSavedSyncableObjectHonoursJsonIgnoreAndGetsATimeStamp()
    {
        StorageManager.Set(new SavedProbe { Kept = 1, Hidden = 2, NotWritten = 3, NotRead = 4 });

        string file = StorageManager.GetFileName(typeof(SavedProbe));
        Assert.StartsWith(PathHelper.Documents, file);
        string json = File.ReadAllText(file);
        Assert.Contains("\"NotRead\":4", json);
        Assert.DoesNotContain("Hidden", json);
        Assert.DoesNotContain("NotWritten", json);
        Assert.DoesNotContain("Optional", json);

        StorageManager.ClearAll();
        SavedProbe loaded = StorageManager.Data<SavedProbe>();
        Assert.Equal(1, loaded.Kept);
        Assert.Equal(0, loaded.NotRead);
        Assert.Equal(StorageManager.SaveTimeStamp, loaded.TimeStamp);
        Assert.Matches("^[0-9]{14}$", loaded.TimeStamp);
    }

    [Fact]
    public void PausingTheGameWritesTheUnsentCrashReport()
    {
        GamePlayer.RunInitializers(RuntimeInitializeLoadType.AfterSceneLoad);
        Assert.NotNull(RalroRoSingleton<CoroutineHandler>.Instance);
        byte[] report = Encoding.UTF8.GetBytes("{\"message\":\"crash\"}");
        LogManagerData.Instance.PreviousMessage = report;

        Engine.Broadcast("OnApplicationPause", true);

        StorageManager.ClearAll();
        Assert.Equal(report, LogManagerData.Instance.PreviousMessage);
    }
}
