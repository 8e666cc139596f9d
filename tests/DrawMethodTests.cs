/*
 * Runs the YGHY plug-in against the in-memory host document. It then checks that the plug-in
 * leaves exactly one subtraction result, built from two lofts, with the expected radii, end
 * centres, extended data and colour.
 */
using System.Collections.Generic;
using System.Linq;
using Calveren.Plugin;
using Xunit;

namespace DrawMethod_YGHY.Tests
{
    public class DrawMethodTests
    {
        [Fact]
        public void YghyLeavesOnePipe()
        {
            MainFormWithIterface.IDrawMethod plugin = new DrawMethod_YGHY();
            var (names, draw) = plugin.DrawMethod();
            Assert.Equal(new[] { "YGHY" }, names);
            // The document is static and shared, so it is cleared first so that only this draw's
            // objects are counted.
            CCreateObject.Document.Clear();
            var numbers = new Dictionary<string, double> { ["h"] = 10, ["L"] = 100, ["R"] = 5, ["RN"] = 4, ["ha"] = 60, ["va"] = 45, ["a"] = 1, ["x"] = 1, ["y"] = 2, ["z"] = 3, ["北偏角"] = 90 };
            // The hex colour "#102030" is expected to become the bytes 16, 32, 48 checked below.
            draw(new Dictionary<string, string> { ["color"] = "#102030" }, numbers, new List<ulong>());
            // End: (100 cos 60°, 50 tan 60°, 50 tan 45° + 9 + 5) turned 90° about Z, moved by (1, 2, 3)
            var pipe = Assert.Single(CCreateObject.Document.Values);
            Assert.Equal(new[] { "Loft", "Loft" }, pipe.Parts.Select(p => p.Kind));
            // The outer loft carries R at both ends (5, 5), and the subtracted inner loft carries
            // RN (4, 4).
            Assert.Equal(new[] { 5.0, 5, 4, 4 }, pipe.Parts.SelectMany(p => p.Radii));
            Assert.All(pipe.Parts, p => Assert.Equal("-85.603 52 67", $"{p.Centers[1].X:0.###} {p.Centers[1].Y:0.###} {p.Centers[1].Z:0.###}"));
            // Colour comes first in the extended data, followed by every number in insertion
            // order.
            Assert.Equal(numbers.Select(n => $"{n.Key}={n.Value}").Prepend("color=#102030"), pipe.XData.Select(x => $"{x.Key}={x.Value}"));
            Assert.Equal(new byte[] { 16, 32, 48 }, pipe.Color);
        }
    }
}
