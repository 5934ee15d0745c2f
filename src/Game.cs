/*
 * Keeps a game-wide attack or defend mode in a static field that any code can set or toggle, plus
 * a static reference to the last awakened instance.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
    public static Game instance = null;

    /// <summary>
    /// Starts as Attacking, the enum's zero value, until it is changed.
    /// </summary>
    public static GameMode mode;
    private void Awake()
    {
        instance = this;
    }

    public enum GameMode { Attacking, Defending };

    public void Update()
    {
        switch (mode)
        {
            case GameMode.Attacking:
                break;
            case GameMode.Defending:
                break;
        }
    }

    public static void ChangeMode(GameMode m)
    {
        mode = m;
    }

    public static void SwapMode()
    {
        // Any value other than Attacking becomes Attacking, so repeated calls alternate between
        // the two modes.
        if (mode == GameMode.Attacking) mode = GameMode.Defending;
        else mode = GameMode.Attacking;
    }
}
