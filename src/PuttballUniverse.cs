/// <summary>
/// The planets of the solar system, in the order of SolarSystemData.Planets.
/// </summary>
public static class PuttballUniverse
{
    public enum Planets
    {
        Earth,
        Mars,
        Tron,
        ArcticOcean
    }
}
