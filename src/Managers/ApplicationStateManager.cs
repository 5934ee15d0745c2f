/*
 * Bootstrap component that survives scene changes: on Start it caps the frame rate at 60, runs the
 * startup work in ApplicationStateHandler, then loads scene index 1; it forwards quit and pause
 * events. Init turns logging off in non-debug builds.
 */
using UnityEngine;

namespace Managers
{
    public class ApplicationStateManager : MonoBehaviour
    {
        private void Start()
        {
            DontDestroyOnLoad(this);

            Application.targetFrameRate = 60;

            ApplicationStateHandler.OnStart();
            UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        }

        [RuntimeInitializeOnLoadMethod]
        public static void Init()
        {
            Debug.Log("Debug.isDebugBuild " + Debug.isDebugBuild);
            Debug.logger.logEnabled = Debug.isDebugBuild;
        }

        private void OnApplicationQuit()
        {
            ApplicationStateHandler.OnApplicationQuit();
        }

        private void OnApplicationPause(bool paused)
        {
            ApplicationStateHandler.OnApplicationPause(paused);
        }
    }
}
