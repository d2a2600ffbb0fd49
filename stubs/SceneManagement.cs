// A plain stand-in for Unity's scene management: the scripts name the namespace and call nothing
// in it, so it holds only the scene manager's name. Not the engine.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
