/// <summary>
/// Builds the run's roads; after RoadNumberToChange roads the scene changes theme.
/// </summary>
public class SceneBuilder
{
    public static int RoadNumberToChange = 10;
}
