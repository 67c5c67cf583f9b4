// Scene builder (placeholder, filled by its screen's work).
public static class ResultsScene
{
    public static void Build()
    {
    }
}
