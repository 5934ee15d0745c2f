/*
 * Forwards the Escape key, which Unity reports for the Android back button, to the static
 * OnBackButtonPressed callback. A startup hook creates a persistent object carrying the checker,
 * and while enabled the checker polls input each frame through a callback registered with
 * ActionManager.
 */
using System;
using ActionManagment;
using UnityEngine;

public class AndroidInputChecker : MonoBehaviour
{
    public static Action OnBackButtonPressed;

    JobCancellationToken OnUpdateToken;

    public void OnUpdate()
    {
        if(Input.GetKeyDown(KeyCode.Escape) && OnBackButtonPressed != null)
        {
            OnBackButtonPressed();
        }
    }

	/// <summary>
	/// One static delegate serves every instance; the instance arrives as the state argument and is
	/// cast back before OnUpdate runs.
	/// </summary>
	static Action<System.Object> OnUpdateAction = (o) => { ((AndroidInputChecker)o).OnUpdate(); };

	public void OnEnable()
    {
        OnUpdateToken.Cancel();
        OnUpdateToken = ActionManager.OnUpdate(OnUpdateAction, this);
    }

    public void OnDisable()
    {
        OnUpdateToken.Cancel();
    }
}

public static class AndroidInputProxy
{
    [RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType.AfterSceneLoad)]
    public static void InitializePlugin()
    {
        GameObject gameObject = new GameObject("AndroidInputChecker");
        MonoBehaviour.DontDestroyOnLoad(gameObject);

        gameObject.AddComponent<AndroidInputChecker>();
    }
}
