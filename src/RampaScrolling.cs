/*
 * Scrolls RampaMaterial's main texture sideways at a rate proportional to
 * GameControl.CurrentStaticMovementSpeed. The update job is registered on enable and cancelled on
 * disable, so scrolling only runs while the component is active.
 */
using UnityEngine;

public class RampaScrolling : MonoBehaviour {
    public ActionManagment.JobCancellationToken OnUpdateToken;
    public static System.Action<object, float> OnUpdateAction = (o, deltaTime) => (( RampaScrolling ) o).OnUpdate( deltaTime );

    Vector2 offset;
    public Material RampaMaterial;

    void OnUpdate( float deltaTime ) {
        offset.x += deltaTime * GameControl.CurrentStaticMovementSpeed * 0.022f;
        RampaMaterial.SetTextureOffset( "_MainTex", offset );
    }

    void OnEnable() {
        OnUpdateToken = ActionManagment.ActionManager.OnUpdate( OnUpdateAction, this, false );
    }

    void OnDisable() {
        OnUpdateToken.Cancel();
    }
}
