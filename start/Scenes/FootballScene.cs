// Scene builder (placeholder, filled by its screen's work).
public static class FootballScene
{
    public static void Build()
    {
    }
}
