// Scene builder (placeholder, filled by its screen's work).
public static class HorseScene
{
    public static void Build()
    {
    }
    public static void BuildRace()
    {
    }
}
