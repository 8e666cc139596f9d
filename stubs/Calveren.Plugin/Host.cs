// A stand-in for the Calveren CAD host: its plug-in interface and a document in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }
}

namespace Calveren.Plugin
{
    public class Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z) => (X, Y, Z) = (x, y, z);
    }

    public class CadObject
    {
        public string Kind;
        public List<Point> Centers = new List<Point>();
        public List<double> Radii = new List<double>();
        public List<CadObject> Parts = new List<CadObject>();
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public byte[] Color;
    }

    public static class CCreateObject
    {
        public static readonly Dictionary<ulong, CadObject> Document = new Dictionary<ulong, CadObject>();
        static ulong lastId;

        static ulong Add(CadObject cadObject)
        {
            Document[++lastId] = cadObject;
            return lastId;
        }

        static void Map(ulong id, Func<Point, Point> map) => Document[id].Centers = Document[id].Centers.Select(map).ToList();

        static unsafe ulong[] Read(ref ulong ids, int count)
        {
            var read = new ulong[count];
            fixed (ulong* first = &ids, copy = read)
            {
                Buffer.MemoryCopy(first, copy, count * sizeof(ulong), count * sizeof(ulong));
            }
            return read;
        }

        public static ulong CreateCircle(Point center, double radius) => Add(new CadObject { Kind = "Circle", Centers = { center }, Radii = { radius } });
        public static void ObjectMove(ulong id, Point from, Point to) => Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
        public static void ObjectTransform_Y(ulong id, double angle) => Map(id, p => new Point(p.X * Math.Cos(angle) + p.Z * Math.Sin(angle), p.Y, p.Z * Math.Cos(angle) - p.X * Math.Sin(angle)));
        public static void ObjectTransform_Z(ulong id, double angle) => Map(id, p => new Point(p.X * Math.Cos(angle) - p.Y * Math.Sin(angle), p.X * Math.Sin(angle) + p.Y * Math.Cos(angle), p.Z));

        public static ulong LoftSolid(ref ulong ids, int count)
        {
            var profiles = Read(ref ids, count).Select(id => Document[id]).ToList();
            return Add(new CadObject { Kind = "Loft", Centers = profiles.SelectMany(p => p.Centers).ToList(), Radii = profiles.SelectMany(p => p.Radii).ToList() });
        }

        public static ulong BoolDiff(ref ulong ids, int count)
        {
            var operands = Read(ref ids, count);
            var parts = operands.Select(id => Document[id]).ToList();
            Array.ForEach(operands, ObjectDelete);
            return Add(new CadObject { Kind = "Diff", Parts = parts });
        }

        public static void ObjectDelete(ulong id) => Document.Remove(id);
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) => CCreateObject.Document[id].XData[key] = value;
        public static void SetObjectColor(ulong id, byte r, byte g, byte b) => CCreateObject.Document[id].Color = new[] { r, g, b };
    }
}
