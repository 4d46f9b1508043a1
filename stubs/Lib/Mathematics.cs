// Stand-in for the host runtime's VL.Lib.Mathematics.RectangleAnchor: which point of a rectangle
// its position names. Place gives the rectangle (y grows downward, as on a Skia canvas).
using Stride.Core.Mathematics;

namespace VL.Lib.Mathematics
{
    public enum RectangleAnchor { TopLeft, TopCenter, TopRight, MiddleLeft, Center, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    public static class RectangleAnchors
    {
        public static RectangleF Place(Vector2 position, Vector2 size, RectangleAnchor anchor)
        {
            var column = (int)anchor % 3;
            var row = (int)anchor / 3;
            return new RectangleF(position.X - size.X * column / 2f, position.Y - size.Y * row / 2f, size.X, size.Y);
        }
    }
}
