// Stand-in for the polygon triangulation helper that GradientKrawedzi calls; hands the work on to
// the Poly2Tri package.
using System.Collections.Generic;
using System.Linq;
using Poly2Tri;
using UnityEngine;

public static class Triangulate
{
	/// <summary>Indices of the triangles of the polygon that the points outline, clockwise.</summary>
	public static int[] Points(List<Vector3> points)
	{
		Polygon polygon = new Polygon(points.Select((p, i) => new PolygonPoint(p.x, p.y, i)).ToList());
		P2T.Triangulate(polygon);
		return polygon.Triangles.SelectMany(t => new[] { t.Points[0].Index, t.Points[2].Index, t.Points[1].Index }).ToArray();
	}
}
