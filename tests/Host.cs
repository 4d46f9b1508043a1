using SkiaSharp;
using VL.Skia;

/// <summary>Draws a layer as the host's renderer does: the view space -1..1 on both axes (y down) onto a square bitmap over a dark background.</summary>
static class Host
{
    public const int Size = 256;
    public static readonly SKColor Background = new SKColor(0x20, 0x20, 0x20);

    public static SKBitmap Draw(ILayer layer)
    {
        var bitmap = new SKBitmap(Size, Size);
        using var canvas = new SKCanvas(bitmap);
        canvas.Clear(Background);
        canvas.Translate(Size / 2f, Size / 2f);
        canvas.Scale(Size / 2f);
        layer.Render(canvas);
        return bitmap;
    }

    /// <summary>The pixel at a point of the view space.</summary>
    public static SKColor At(this SKBitmap bitmap, float x, float y)
        => bitmap.GetPixel((int)((x + 1) * Size / 2), (int)((y + 1) * Size / 2));
}
