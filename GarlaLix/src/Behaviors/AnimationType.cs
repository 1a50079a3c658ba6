/*
 * Lists six animation kinds, each with a fixed integer value.
 */
namespace GarlaLix.Behaviors
{
    public enum AnimationType
    {
        Fade = 0,
        FlipHorizontal = 1,
        FlipVertical = 2,
        Rotate = 3,
        Scale = 4,
        Shake = 5
    }
}
