/*
 * Registers a drawing routine under the name "YGHY" that builds a hollow tube solid from a string
 * map and a numeric map. Two circles of radius R are lofted into an outer solid, and two of radius
 * RN into an inner one, with matching start and end positions. Each loft is rotated about Z by
 * "北偏角" and moved to (x, y, z), then the inner loft is subtracted from the outer. The result gets
 * every input as extended data and a color taken from s["color"].
 */
using System;
using System.Collections.Generic;
using Calveren.Plugin;
using System.Web.UI.WebControls;
using System.Drawing;
using Point = Calveren.Plugin.Point;


namespace DrawMethod_YGHY
{
    public class DrawMethod_YGHY : MainFormWithIterface.IDrawMethod
    {
        public (string[],Action<Dictionary<String, String> ,Dictionary<String, double> ,List<UInt64> >)  DrawMethod()
        {
            return (
                new string[] { "YGHY" }, 
                (s, d, tempIds) =>
                {
                   

                        // Each key read here must exist in d, or the indexer throws
                        // KeyNotFoundException before any geometry is created.
                        double h = d["h"];
                        double L = d["L"];
                        double R = d["R"];
                        double RN = d["RN"];
                        // ha, va, a and 北偏角 are given in degrees and converted to radians for
                        // Math.Cos and Math.Tan.
                        double Ha = d["ha"]* Math.PI / 180;
                        double Va = d["va"]* Math.PI / 180;
                        double A = d["a"]* Math.PI / 180;

                        // oY = L·cos(Ha) and oZ = oY·tan(Ha), which equals L·sin(Ha); for example,
                        // L = 10 and ha = 30 give oY ≈ 8.66 and oZ = 5.
                        var oY = L * Math.Cos(Ha);
                        var oZ = oY * Math.Tan(Ha);
                        // oN is h reduced by the wall thickness R − RN.
                        var oN = h - (R - RN);
                        // The end height climbs oY·tan(Va) above oN.
                        var oL = oY * Math.Tan(Va) + oN;

                        var objStart_XPos = d["x"];
                        var objStart_YPos = d["y"];
                        var objStart_ZPos = d["z"];
                        var P = d["北偏角"] * Math.PI / 180;



                        var r = CCreateObject.CreateCircle(new Point(0, 0, 0), R);
                        CCreateObject.ObjectTransform_Y(r, -1.57079632679489661923);
                        // The start circle's centre is raised by R so that the circle sits on
                        // height oN.
                        CCreateObject.ObjectMove(r, new Point(0, 0, 0), new Point(0, 0, oN + R));
                        var t = CCreateObject.CreateCircle(new Point(0, 0, 0), R);
                        CCreateObject.ObjectTransform_Y(t, -1.57079632679489661923);
                        CCreateObject.ObjectMove(t, new Point(0, 0, 0), new Point(oY, oZ, oL+R));


                        ulong[] d_r_t = { r,t};
                        // LoftSolid receives a reference to the first array element plus the
                        // count, so the profiles must stay in start-to-end order.
                        var outerLoft = CCreateObject.LoftSolid(ref d_r_t[0], d_r_t.Length);
                        CCreateObject.ObjectTransform_Z(outerLoft, P);//假设以z为北，那么这里就完成了水平方向的偏转
                        CCreateObject.ObjectMove(outerLoft, new Point(0,0,0), new Point(objStart_XPos, objStart_YPos, objStart_ZPos));
                        // The profile circles are deleted only after the loft has been built from
                        // them.
                        CCreateObject.ObjectDelete(r);
                        CCreateObject.ObjectDelete(t);



                        var rr = CCreateObject.CreateCircle(new Point(0, 0, 0), RN);
                        CCreateObject.ObjectTransform_Y(rr, -1.57079632679489661923);
                        CCreateObject.ObjectMove(rr, new Point(0, 0, 0), new Point(0, 0,oN+R));
                        var tt = CCreateObject.CreateCircle(new Point(0, 0, 0), RN);
                        CCreateObject.ObjectTransform_Y(tt, -1.57079632679489661923);
                        CCreateObject.ObjectMove(tt, new Point(0, 0, 0), new Point(oY, oZ, oL+R));
                        ulong[] dd_rr_tt = {rr, tt};
                        var innerLoft = CCreateObject.LoftSolid(ref dd_rr_tt[0], dd_rr_tt.Length);
                        CCreateObject.ObjectTransform_Z(innerLoft, P);
                        CCreateObject.ObjectMove(innerLoft, new Point(0, 0, 0), new Point(objStart_XPos, objStart_YPos, objStart_ZPos));
                        CCreateObject.ObjectDelete(rr);
                        CCreateObject.ObjectDelete(tt);

                        ulong[] lofts = { outerLoft, innerLoft};
                        // The outer loft comes first, so BoolDiff subtracts the inner solid from
                        // it.
                        ulong pipe = CCreateObject.BoolDiff(ref lofts[0], lofts.Length);
                    

                    foreach (var ss in s)
                    {
                        Tools.AddXData(pipe, ss.Key, ss.Value);
                    }

                    foreach (var dd in d)
                    {
                        // Numbers are stored as text through double.ToString(), which uses the
                        // current culture's format.
                        Tools.AddXData(pipe, dd.Key, dd.Value.ToString());
                    }

                    // s must contain "color" in a form WebColorConverter can parse, such as a
                    // color name or a #RRGGBB value.
                    var color = (Color)new WebColorConverter().ConvertFromString(s["color"]);
                    Tools.SetObjectColor(pipe, color.R, color.G, color.B);
                })
                ;
        }
    }
}
