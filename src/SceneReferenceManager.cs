/*
 * A scene singleton that holds shared materials and objects. On awake it loads each team's texture
 * from its bundle onto the player, curved player and enemy materials. SwitchPlayerMaterial later
 * swaps the player material between the two teams' textures. The speed trams are shown with an
 * opacity tied to movement speed.
 */
using UnityEngine;

public class SceneReferenceManager : BaseSingleton<SceneReferenceManager>
{
    public GameObject GameNode;

    public Material PlayerTeamMaterial;
    public Material PlayerTeamMaterialCurved;
    public Material EnemyTeamMaterial;
    public GameObject MainCamera;

    public GameObject SpeedTram1;
    public GameObject SpeedTram2;
    public Material SpeedTramMaterial;
    
    public Material GoalKeeperMaterial;

    /// <summary>
    /// A static copy of white whose alpha EnableSpeedTram overwrites, so the last alpha set stays
    /// in it.
    /// </summary>
    public static Color White = Color.white;

    #region Lifecycle
    public override void RalroRoAwake()
    {
        base.RalroRoAwake();

        var playerTeam = TeamCatalog.PlayerTeam;
        PlayerTeamMaterial.mainTexture = playerTeam.TextureBundleObject.LoadAsset<Texture2D>();
        PlayerTeamMaterialCurved.mainTexture = playerTeam.TextureBundleObject.LoadAsset<Texture2D>();
        EnemyTeamMaterial.mainTexture = TeamCatalog.EnemyTeam.TextureBundleObject.LoadAsset<Texture2D>();
    }
    #endregion

    public void EnableSpeedTram(float currentStaticMovementSpeed)
    {
        SpeedTram1.gameObject.SetActive(true);
        SpeedTram2.gameObject.SetActive(true);
        // Alpha is (speed - 15) * 0.01. For example, speed 40 gives 0.25, and any speed up to 15
        // gives zero or less.
        White.a = ((currentStaticMovementSpeed - 15) * 0.01f);
        SpeedTramMaterial.color = White;
    }

    public void DisableSpeedTram(float currentStaticMovementSpeed)
    {
        SpeedTram1.gameObject.SetActive(false);
        SpeedTram2.gameObject.SetActive(false);
    }

    public static void SwitchPlayerMaterial(bool playerTeam)
    {
        Instance.PlayerTeamMaterial.mainTexture = (playerTeam ? TeamCatalog.PlayerTeam.TextureBundleObject.LoadAsset<Texture2D>() : TeamCatalog.EnemyTeam.TextureBundleObject.LoadAsset<Texture2D>()); 
    }
}
