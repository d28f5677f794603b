// Stand-in for Unity's scene manager, over the Player's loop.
namespace UnityEngine.SceneManagement;

public record struct Scene(int buildIndex);

public static class SceneManager
{
    public static Scene GetActiveScene() => new(Player.scene);
    public static void LoadScene(int sceneBuildIndex) => Player.asked = sceneBuildIndex;
}
