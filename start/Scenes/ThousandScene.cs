// Scene builder (placeholder, filled by its screen's work).
public static class ThousandScene
{
    public static void Build()
    {
    }
    public static void BuildTripleFun()
    {
    }
}
