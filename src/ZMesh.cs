/*
 * Builds and maintains a single quad mesh, with adjustable size and horizontal UV mirroring, in
 * both edit mode and play mode. Start makes sure a MeshFilter, mesh and MeshRenderer exist, then
 * rebuilds the geometry. While isEditorMode is set the mesh is rebuilt every frame, so inspector
 * edits to size or isReverse show at once.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ZMesh : MonoBehaviour {

	public MeshFilter meshFilter;
	public MeshRenderer meshRenderer;

	public Mesh mesh;
	public Vector3[] vertices;
	public Vector2[] uv;
	public int[] triangles;
	public Vector2 size;

	public bool isEditorMode;
	public bool isReverse;

	// Use this for initialization
	void Start () {
		CheckBase ();
		UpdateMesh ();
	}
	
	// Update is called once per frame
	void Update () {
		if(isEditorMode)
		{
			UpdateMesh();
		}
	}
	
	[ContextMenu("CheckBase")]
	void CheckBase()
	{
		if(meshFilter==null)
		{
			meshFilter = GetComponent<MeshFilter>();
		}
		if(meshFilter==null)
		{
			meshFilter = gameObject.AddComponent<MeshFilter>();
		}
		
		// A mesh already on the filter is adopted, but its geometry is replaced by the base quad.
		if(mesh==null && meshFilter.mesh != null)
		{
			mesh = meshFilter.mesh;
			BaseMesh();
		}
		if(mesh == null)
		{
			print("mesh==null");
			mesh = new Mesh();
			BaseMesh();
			meshFilter.mesh = mesh;
		}
		
		if(meshRenderer ==null)
		{
			meshRenderer = GetComponent<MeshRenderer>();
		}
		if(meshRenderer ==null)
		{
			meshRenderer = gameObject.AddComponent<MeshRenderer>();
		}
	}
	
	[ContextMenu("BaseMesh")]
	void BaseMesh()
	{
		vertices = new Vector3[]{new Vector3(-1,1,0),new Vector3(1,1,0),new Vector3(1,-1,0),new Vector3(-1, -1,0)};
		uv = new Vector2[]{new Vector2(0,1),new Vector2(1,1),new Vector2(1,0),new Vector2(0,0)};
		triangles = new int[]{0,1,2,2,3,0};
		
		UpdateMesh ();
	}
	
	[ContextMenu("UpdateMesh")]
	void UpdateMesh()
	{
		if(mesh == null)
		{
			mesh = new Mesh ();
		}
		// Clearing first lets the new vertices be assigned without clashing with the old triangle
		// indices. Triangles are set after vertices because Unity checks them against the vertex
		// count.
		mesh.Clear ();
		
		UpdateVertices ();
		
		
		mesh.vertices = vertices;
		
		
		
		if(isReverse)
		{
			uv = new Vector2[]{new Vector2(1,1),new Vector2(0,1),new Vector2(0,0),new Vector2(1,0)};
		}
		else
		{
			uv = new Vector2[]{new Vector2(0,1),new Vector2(1,1),new Vector2(1,0),new Vector2(0,0)};
		}
		mesh.uv = uv;
		
		mesh.triangles = triangles;
		
		meshFilter.mesh = mesh;
	}
	
	void UpdateVertices()
	{
		// Rebuilt from the unit corners so scaling never compounds; size (2,0.5) gives corners at
		// x ±2 and y ±0.5.
		vertices = new Vector3[]{new Vector3(-1,1,0),new Vector3(1,1,0),new Vector3(1,-1,0),new Vector3(-1, -1,0)};
		
		for(int i = 0;i<vertices.Length;i++)
		{
			vertices[i].x *= size.x;
			vertices[i].y *= size.y;
		}
	}
}
