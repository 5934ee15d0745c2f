/*
 * Keeps a rating-prompt state, stored with ProtoBuf through StorageManager, made of the build the
 * player answered for and a count of qualifying events. Each TryToFire call checks and then raises
 * the count, showing a native dialog once the count reaches five for an unanswered build. The
 * dialog's answer either records the current build or restarts the count.
 */
using RalroRo.Settings.Component;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class RateHelper
{
    private static RateHelper instance;
    public static RateHelper Instance
    {
        get
        {
            // Loaded from StorageManager on first access and cached for the rest of the run.
            if (instance == null)
            {
                instance = StorageManager.Data<RateHelper>();
            }
            return instance;
        }
    }

    public static void Save()
    {
        StorageManager.Save<RateHelper>(true);
    }

    [ProtoMember(1)]
    public string RatedVersion;

    [ProtoMember(2)]
    public int CurrentEventCount = 0;

    public const int EventCountToFire = 5;

    [RuntimeInitializeOnLoadMethod]
    public static void Init()
    {
        // The first start of a build newer than the one rated or declined counts its events
        // afresh; until a player answers, the count goes on across starts.
        if (Instance.RatedVersion != null && Instance.RatedVersion != ScriptableObjectBase<ComponentSettings>.Instance.AppBuild.ToString())
        {
            Instance.RatedVersion = null;
            Instance.CurrentEventCount = 0;
        }
    }

    public static void IncreaseEvent()
    {
        Instance.CurrentEventCount++;

        Save();
    }

    public static void TryToFire(System.Action<bool> OnFinish)
    {
        // Count starts at 0 and is raised after each check, so calls one to five see 0 to 4 and
        // report false, and the sixth sees 5 and shows the panel.
        if (Instance.RatedVersion != ScriptableObjectBase<ComponentSettings>.Instance.AppBuild.ToString())
        {
            if (Instance.CurrentEventCount >= EventCountToFire)
            {
                ShowPanel();
                // True means the panel was shown, not that the player rated.
                if(OnFinish != null) OnFinish(true);
            }
            else
            {
                if(OnFinish != null) OnFinish(false);
            }
        }
        else
        {
            if(OnFinish != null) OnFinish(false);
        }

        // Raised on every call, after OnFinish has run, whether or not the panel appeared.
        IncreaseEvent();
    }


    static void Rate()
    {
        Application.OpenURL("market://details?id=" + ScriptableObjectBase<ComponentSettings>.Instance.AndroidStoreID);
    }

    static void ShowPanel()
    {
        NativeDialogManager.CreateNativeDialog("Enjoying this Game?",
                 "Ratings from you help us provide free updates!",
                 "Rate now", "Ask me Later", "No, thanks",
                 cb => {
                     switch (cb)
                     {
                         case NativeDialogResult.Button1:
                             Debug.Log("NativeDialogResult.Button1");
                             Rate();

                             Instance.RatedVersion = ScriptableObjectBase<ComponentSettings>.Instance.AppBuild.ToString();
                             Save();
                             break;
                         case NativeDialogResult.Button2:
                             Debug.Log("NativeDialogResult.Button2");
                             // Ask me Later restarts the count, so the panel waits for another
                             // five events.
                             Instance.CurrentEventCount = 0;
                             Save();
                             break;
                         case NativeDialogResult.Button3:
                             Debug.Log("NativeDialogResult.Button3");
                             // No, thanks records the build like Rate now, just without opening
                             // the store.
                             Instance.RatedVersion = ScriptableObjectBase<ComponentSettings>.Instance.AppBuild.ToString();
                             Save();
                             break;
                         case NativeDialogResult.Cancel:
                             Debug.Log("NativeDialogResult.Cancel");
                             Instance.CurrentEventCount = 0;
                             Save();
                             break;
                     }
                 }
        );
    }
}
