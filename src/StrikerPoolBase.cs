/*
 * Moves a pooled object along x every frame through an ActionManager update subscription. Reset
 * copies the transform position, applies BonusY and registers the update. Each update adds world
 * speed plus a subclass bonus, writes the position back, and despawns the object once x passes
 * DespawnThreshold. Stop, OnDisable and game over cancel the subscription through its token.
 */
using UnityEngine;
using ActionManagment;

public class StrikerPoolBase : BaseBehaviourPoolable
{
    public const float DespawnThreshold = 5f;

    /// <summary>
    /// A single static delegate serves every instance; the instance is passed as the state argument
    /// and cast back.
    /// </summary>
    private static System.Action<object, float> OnUpdateAction = (o, deltaTime) => ((StrikerPoolBase)o).OnUpdate(deltaTime);
   
    protected JobCancellationToken OnUpdateToken;
    
    public bool AlwaysCenter = false;
    public float NextObjectDelay = 0;
    public float BonusY = 0;
    [ID4(BaseType = typeof(AchievementCategoryType))]
    public int AchievementType;

    protected Vector3 internalPosition;

    protected virtual float AdditionalMoveSpeed(float deltaTime)
    {
        return 0;
    }

    public override void Reset()
    {
        internalPosition = cachedTransform.position;

        if (BonusY > 0 || BonusY < 0) {
            internalPosition.y += BonusY;
        }

        OnUpdateToken = ActionManager.OnUpdate(OnUpdateAction, this, false);
    }

    protected virtual void OnUpdate(float deltaTime)
    {
        if (GameControl.IsGameOver) {
            OnDisable();
        }

        // With speed 2 and deltaTime 0.5, x grows by 1 plus AdditionalMoveSpeed, whose result is
        // added without being scaled by deltaTime.
        internalPosition.x += deltaTime * GameControl.CurrentStaticMovementSpeed + AdditionalMoveSpeed(deltaTime);

        cachedTransform.position = internalPosition;

        if (internalPosition.x > DespawnThreshold) {
            Despawn(false);
        }
    }

    public void Stop()
    {
        OnDisable();
    }

    public virtual void OnDisable()
    {       
        OnUpdateToken.Cancel();
    }

    public void AddAdditionalPositionX(float x)
    {
        internalPosition.x += x;
    }
}
