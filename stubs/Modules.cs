// Stand-in (not Unity's code) for Unity's UI, its scene manager, the 2D light of its Universal pipeline,
// and the Unity Ads service: only what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static int active;

        // Whoever plays the engine builds the loaded scene's objects here.
        public static System.Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Clear();
            active = sceneBuildIndex;
            sceneLoaded?.Invoke(GetActiveScene());
        }
    }
}

namespace UnityEngine.Experimental.Rendering.Universal
{
    public class Light2D : Behaviour
    {
        public float pointLightInnerRadius;
        public float pointLightOuterRadius;
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public interface IUnityAdsListener
    {
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsDidError(string message);
        void OnUnityAdsDidStart(string placementId);
        void OnUnityAdsDidFinish(string placementId, ShowResult showResult);
    }

    // No ad network is reached: in test mode every placement is ready and a shown ad plays to its end.
    public static class Advertisement
    {
        static bool testMode;
        static readonly List<IUnityAdsListener> listeners = new List<IUnityAdsListener>();

        public static void AddListener(IUnityAdsListener listener) => listeners.Add(listener);
        public static void RemoveListener(IUnityAdsListener listener) => listeners.Remove(listener);
        public static void Initialize(string gameId, bool testMode) => Advertisement.testMode = testMode;
        public static bool IsReady(string placementId) => testMode;

        public static void Show(string placementId)
        {
            foreach (IUnityAdsListener listener in listeners.ToArray())
            {
                if (!testMode)
                {
                    listener.OnUnityAdsDidError("Unity Ads is not initialized");
                    continue;
                }
                listener.OnUnityAdsDidStart(placementId);
                listener.OnUnityAdsDidFinish(placementId, ShowResult.Finished);
                listener.OnUnityAdsReady(placementId);
            }
        }
    }
}
