using UnityEngine;

/// <summary>
/// CoinMover - class for Coins, places the coin at its spawn height
/// </summary>
public class CoinMover : BaseFieldObject {

    #region Variables
    float targetY;
    #endregion

    protected override void Start()
    {
        base.Start();
        // Start runs again on every WakeObject, so reused coins are placed back at
        // spawnBonusHeight.
        targetY = spawnBonusHeight;
        cachedTransform.position = cachedTransform.position.SetY(targetY);
    }

    protected override void Update()
    {
        base.Update();

        if (sleeping)
        {
            return;
        }

    }
}
