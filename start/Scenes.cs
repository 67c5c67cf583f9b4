// The scene registry of the start: build index and name of each scene, as Unity's build settings
// would hold them, and the builder that creates its objects.
using UnityEngine.SceneManagement;

public static class Scenes
{
    public static void Register()
    {
        SceneManager.Register(0, "signIn", SignIn.Build);
        SceneManager.Register(1, "thousand", ThousandScene.Build);
        SceneManager.Register(2, "titos", ThousandScene.Build);
        SceneManager.Register(3, "hockey", ThousandScene.Build);
        SceneManager.Register(4, "tripleFun", ThousandScene.BuildTripleFun);
        SceneManager.Register(5, "card", CardScene.Build);
        SceneManager.Register(6, "horse", HorseScene.Build);
        SceneManager.Register(7, "race", HorseScene.BuildRace);
        SceneManager.Register(8, "football", FootballScene.Build);
        SceneManager.Register(9, "results", ResultsScene.Build);
    }
}
