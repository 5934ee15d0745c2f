using System;
#if GooglePlayGames
using GooglePlayGames;
#endif
using UnityEngine;

public static class GameCenterProxy
{
    public const string GooglePlayDefineSymbol = "GooglePlayGames";
    public const string AmazonDefineSymbol = "AmazonGameCircle";


    public static Action<bool> OnLoggedIn;

    public static bool s_IsLoggingIn;
    public static bool IsLoggingIn
    {
        get { return s_IsLoggingIn; }
    }

    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
    public static void InitializePlugin()
    {
        if (GameCenterProxySettings.Instance.Allowed)
        {
            StartPlugin();
        }
    }

    static void StartPlugin()
    {
        OverrideDefaultSocialInterface();

        if (GameCenterProxySettings.Instance.AutoSignIn)
        {
            Login();
        }
    }

    public static void Login()
    {
        s_IsLoggingIn = true;

        Debug.Log("Trying to authenticate user to GameCenter.");
        Social.localUser.Authenticate(success =>
        {
            if (Application.isEditor && GameCenterProxySettings.Instance.MockEditorAuthenticate)
            {
                success = true;
            }

            IsAuthenticationSuccess = success;

            if (success)
            {
                Debug.Log("Authentication successful! Username: " + UserName + "\nUser ID: " + UserID + "\nIsUnderage: " + Underage);
            }
            else
            {
                Debug.Log("Authentication failed");
            }

            s_IsLoggingIn = false;

            if(OnLoggedIn != null)
            {
                OnLoggedIn.Invoke(success);
            }

            OnLoggedIn = null;
        });
    }

    static bool IsAuthenticationSuccess = false;

    static void OverrideDefaultSocialInterface()
    {
#if GooglePlayGames
        PlayGamesPlatform.Activate();
#endif
    }

    public static bool IsAuthenticated
    {
        get
        {
            if(Application.isEditor && GameCenterProxySettings.Instance.MockEditorAuthenticate && IsAuthenticationSuccess)
            {
                return true;
            }

            return Social.localUser.authenticated;
        }
    }
    public static bool Underage
    {
        get
        {
            if(Application.isEditor)
            {
                if(GameCenterProxySettings.Instance.MockEditorAuthenticate)
                {
                    return GameCenterProxySettings.Instance.EditorUnderage;
                }

                return false;
            }

            return Social.localUser.underage;
        }
    }
    public static string UserName
    {
        get
        {
            if (Application.isEditor)
            {
                if(GameCenterProxySettings.Instance.MockEditorAuthenticate)
                {
                    return GameCenterProxySettings.Instance.EditorUserName;
                }

                return String.Empty;
            }

            return Social.localUser.userName;
        }
    }
    public static string UserID
    {
        get
        {
            if (Application.isEditor)
            {
                if (GameCenterProxySettings.Instance.MockEditorAuthenticate)
                {
                    return GameCenterProxySettings.Instance.EditorUserID;
                }
                return String.Empty;
            }

            return Social.localUser.id;
        }
    }
    
    public static string ProviderName
    {
        get
        {
            return "Google Play";
        }
    }

    public static string DeviceType
    {
        get
        {
            return "Android";
        }
    }


    public static void ReportProgress(string achivementID, float progress, Action<bool> callback)
    {
        Social.ReportProgress(achivementID, progress, callback);
    }

    public static void SignOut()
    {
#if GooglePlayGames
        PlayGamesPlatform.Instance.SignOut();
#endif
    }

    public static void ReportScore(Int64 score, string leaderboardID)
    {
        ReportScore(score, leaderboardID, null);
    }

    public static void ReportScore(Int64 score, string leaderboardID, Action<bool> callback)
    {
        Social.ReportScore(score, leaderboardID, callback);
    }
}
