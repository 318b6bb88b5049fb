using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a run on the menu, as the example does, then loads the scene a test plays in.
static class Play
{
    public static GameManager Game => GameManager.Instance;
    public static UIController UI => Game.GetComponent<UIController>();
    public static GameObject Player => GameObject.FindGameObjectWithTag("Player");
    public static string ActiveScene => SceneManager.GetActiveScene().name;

    public static void Start(string scene = "Menu")
    {
        Engine.Reset();
        Scenes.Register();
        foreach (var name in new[] { "Menu", scene }.Distinct())
        {
            SceneManager.LoadSceneAsync(name);
            Engine.Frame();
        }
    }

    public static bool Exists(string name) => Scenes.Find(name);

    public static void Put(string name, float x, float y = 1) => Scenes.Find(name).transform.position = new Vector3(x, y);
}
