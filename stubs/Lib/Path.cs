// Stand-in for the host runtime's VL.Lib.IO.Path: a file path as the host hands it to a pin.
namespace VL.Lib.IO
{
    public sealed class Path
    {
        public Path(string value) { Value = value ?? ""; }
        public string Value { get; }
        public override string ToString() => Value;
    }
}
