// Stand-in for the Unity engine (UnityEngine.SceneManagement): GameManager names the namespace
// but calls nothing in it; scenes load through Application.LoadLevelAsync (Engine.SceneLoader).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
