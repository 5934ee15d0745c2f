#region

using UnityEngine;

#endregion

public class PlaneMovement : BaseSingleton<PlaneMovement> {
    public const float OffsetScrollingMultiplier = 0.31f;
    public const string CURVE_SHADER_PARAMETER = "_QOffset";
    public ActionManagment.JobCancellationToken OnUpdateToken;
    public static float offset;
    public static System.Action<object, float> OnUpdateAction = (o, deltaTime) => (( PlaneMovement ) o).OnUpdate( deltaTime );

    Vector4 gorbe;
    public Material Terrain;

    /// <summary>
    /// OnUpdate method that triggered when update
    /// </summary>
    /// <param name="deltaTime">Delta time</param>
    void OnUpdate(float deltaTime) {
        // The curve shader offset: Y is fixed and X swings between -50 and 50 over time to bend
        // the pitch left and right.
        gorbe.y = -20f;
        gorbe.x = Mathf.PingPong( Time.time * 10, 100 ) - 50;

        offset += deltaTime * GameControl.CurrentStaticMovementSpeed * OffsetScrollingMultiplier;
        // The offset is kept in (0, 1] so texture coordinates stay small; the texture wraps at 1,
        // so nothing jumps visibly.
        if ( offset > 1 ) {
            offset--;
        }

        Terrain.SetTextureOffset( "_MainTex", new Vector2( 0, offset ) );
        Shader.SetGlobalVector( CURVE_SHADER_PARAMETER, gorbe );
    }

    /// <summary>
    /// Restarts the movement.
    /// </summary>
    public void RestartMovement() {
        OnUpdateToken = ActionManagment.ActionManager.OnUpdate( OnUpdateAction, this, false );
    }

    /// <summary>
    /// Called when [disable].
    /// </summary>
    void OnDisable() {
        OnUpdateToken.Cancel();
    }

    /// <summary>
    /// Stops this instance.
    /// </summary>
    public void Stop() {
        // Stopping only cancels the update job; the curve stays where it was until
        // NormalizeTerrain.
        OnDisable();
    }


    /// <summary>
    /// Normalizes the terrain.
    /// </summary>
    public void NormalizeTerrain() {
        gorbe.x = 0;
        Shader.SetGlobalVector( CURVE_SHADER_PARAMETER, gorbe );
    }
}
