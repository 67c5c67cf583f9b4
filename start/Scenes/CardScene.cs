// Scene builder (placeholder, filled by its screen's work).
public static class CardScene
{
    public static void Build()
    {
    }
}
