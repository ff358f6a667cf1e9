/*
 * Declares two option sets, a choice of colour channels and a choice of wave shapes.
 */
namespace Prime31
{
    public enum SLKColorchannels
    {
        None,
        All,
        Red,
        Green,
        Blue
    }

    public enum SLKWaveFunctions
    {
        Sin,
        Triangle,
        Square,
        SawTooth,
        IntertedSawTooth,
        Random,
        PerlinNoise
    }
}
