using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class GradientKrawedzi : MonoBehaviour 
{
	public List<Vector3> punkty = new List<Vector3>();
	public List<Color> koloryWierzcholkow = new List<Color>();

	public void utworzMesh() 
	{
		//utworzenie na podstawie http://answers.unity3d.com/questions/10938/triangulate-2d-shape-for-mesh.html i wlasnego kawalka kodu
		if(punkty.Count < 3 || punkty.Count != koloryWierzcholkow.Count)
			return;

		int[] indeksyPunktow = Triangulate.Points(punkty);
		
		//ustawienie mesha
		MeshFilter meshFilter = GetComponent<MeshFilter>();
		Mesh mesh = meshFilter.sharedMesh;//ustawione tak aby uniknac wielokrotnych refernecji
		
		if(mesh == null)
		{
			mesh = new Mesh();
			mesh.name = "Gradient_Krawedzi_Mesh";
			meshFilter.mesh = mesh;
		}
		
		mesh.Clear();
		
		mesh.vertices = punkty.ToArray();
		mesh.colors = koloryWierzcholkow.ToArray();
		mesh.triangles = indeksyPunktow;
		
		mesh.RecalculateNormals();
		mesh.Optimize();//nie ma potrzeby zmieniac verticesow
		
		//ustawienie kolorów na meshu aby to bylo widac
		Material meshMaterial = new Material("Shader \"Vertex Color Only\"{Subshader{BindChannels{Bind \"vertex\", vertex Bind \"color\", color}Pass{}}}");
		Destroy(renderer.material);
		renderer.material = meshMaterial;
	}
}
