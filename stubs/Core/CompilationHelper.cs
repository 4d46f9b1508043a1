// Stand-in for the host runtime's VL.AppServices.CompilationHelper: the helpers generated node code
// calls to report recursion, dispose fields, read With values, restore state, read serialized pin
// values and register a library's path.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Stride.Core.Mathematics;
using VL.Core;
using VL.Lib.Collections;

namespace VL.AppServices
{
    public static class CompilationHelper
    {
        public static T ReportRecursive<T>(T instance)
        {
            Console.Error.WriteLine($"Recursive creation of {typeof(T).Name} reported.");
            return instance;
        }

        /// <summary>Disposes the value if it can be disposed; a failing Dispose is reported, not thrown.</summary>
        public static void ShieldedDisposeForManagedFields(object value)
        {
            try
            {
                (value as IDisposable)?.Dispose();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"Dispose of {value.GetType().Name} failed: {e.Message}");
            }
        }

        public static T GetValueOrExisting<T>(IReadOnlyDictionary<string, object> values, string key, ref T existing)
            => values != null && values.TryGetValue(key, out var value) && value is T typed ? typed : existing;

        /// <summary>A node's managed state kept in an object field: the state when present, else null.</summary>
        public static T Restore<T>(object state, NodeContext context) where T : class => state as T;

        public static void RegisterPath(IVLFactory factory, string path, string name) => factory.RegisterPath(name, path);

        /// <summary>Reads a pin value serialized as text: enums by name, numbers, vectors and colours as comma-separated floats, spreads as comma-separated items or as the Item elements of XML, other types through a constructor taking the text.</summary>
        public static T Deserialize<T>(string text, bool isXml, string documentId, string persistentId)
            => (T)(isXml ? FromXml(typeof(T), XElement.Parse(text)) : Deserialize(typeof(T), text));

        private static object FromXml(Type type, XElement value)
            => IsSpread(type) ? ToSpread(type, value.Elements().Select(item => FromXml(type.GenericTypeArguments[0], item))) : Deserialize(type, value.Value);

        private static bool IsSpread(Type type) => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Spread<>);

        private static object ToSpread(Type type, IEnumerable<object> items)
        {
            var values = items.ToArray();
            var array = Array.CreateInstance(type.GenericTypeArguments[0], values.Length);
            Array.Copy(values, array, values.Length);
            return typeof(Spread).GetMethod(nameof(Spread.Create)).MakeGenericMethod(type.GenericTypeArguments[0]).Invoke(null, new object[] { array });
        }

        private static object Deserialize(Type type, string text)
        {
            if (IsSpread(type))
                return ToSpread(type, text.Split(',').Select(item => Deserialize(type.GenericTypeArguments[0], item.Trim())));
            if (type.IsEnum)
                return Enum.Parse(type, text.Replace(" ", ""));
            if (type == typeof(string))
                return text;
            if (type == typeof(bool))
                return bool.Parse(text);
            if (type.GetConstructor(new[] { typeof(string) }) is { } fromText)
                return fromText.Invoke(new object[] { text });
            var f = text.Split(',').Select(s => float.Parse(s.Trim(), CultureInfo.InvariantCulture)).ToArray();
            if (type == typeof(float))
                return f[0];
            if (type == typeof(Vector2))
                return new Vector2(f[0], f[1]);
            if (type == typeof(Color4))
                return new Color4(f[0], f[1], f[2], f[3]);
            throw new NotSupportedException($"Cannot read a {type.Name} from '{text}'.");
        }
    }
}
