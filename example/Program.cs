// Does the host's part: runs YGHY and prints the stand-in's document.
using System;
using System.Collections.Generic;
using System.Linq;
using Calveren.Plugin;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            MainFormWithIterface.IDrawMethod plugin = new DrawMethod_YGHY.DrawMethod_YGHY();
            // Appending "=" before splitting guarantees an index 1: "h=10" gives [h, 10, ""], and
            // a bare "flag" gives [flag, ""] with an empty value.
            var pairs = args.Select(arg => (arg + "=").Split('=')).ToList();
            // Values that parse as a double become numeric parameters, and a repeated key makes
            // ToDictionary throw.
            var numbers = pairs.Where(p => double.TryParse(p[1], out _)).ToDictionary(p => p[0], p => double.Parse(p[1]));
            // All other arguments, bare flags included, go in as text.
            var texts = pairs.Where(p => !numbers.ContainsKey(p[0])).ToDictionary(p => p[0], p => p[1]);
            // Item2 is the draw action, and it gets an empty id list.
            plugin.DrawMethod().Item2(texts, numbers, new List<ulong>());
            foreach (var entry in CCreateObject.Document)
            {
                Console.WriteLine($"{entry.Key} {entry.Value.Kind}, colour {string.Join(", ", entry.Value.Color)}");
                foreach (var part in entry.Value.Parts)
                {
                    Console.WriteLine($"  {part.Kind} at {string.Join(" ", part.Centers.Select(p => $"({p.X:0.###}, {p.Y:0.###}, {p.Z:0.###})"))}, radii {string.Join(", ", part.Radii)}");
                }
                // Each extended-data pair prints in KeyValuePair form, such as [color, #102030].
                Console.WriteLine("  " + string.Join(" ", entry.Value.XData));
            }
        }
    }
}
