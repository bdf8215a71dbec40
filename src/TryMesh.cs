/*
 * Builds a scalable textured quad, uses it as the collider shape, and animates its height. A mouse
 * click or a collision starts CheckSize, which eases size.y toward a target. The mesh only picks
 * up the new size when UpdateMesh runs, and Update does that only while isEditorMode is set.
 */
using UnityEngine;

public class TryMesh : MonoBehaviour {

	public MeshRenderer meshRenderer;
	public MeshFilter meshFilter;
	public Vector3[] vertices;
	public int[] triangles;
	public Mesh mesh;
	public Vector2[] uv;
	public MeshCollider meshCollider;
	public bool isReverse;
	public Vector2 size;

	public bool isEditorMode;

	public float showIndext;
	public float nextIndext;
	// Use this for initialization
	void Start () {
	
		if(meshCollider == null)
		{
			meshCollider = gameObject.AddComponent<MeshCollider>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isEditorMode)
		{
			UpdateMesh();
		}
		// Reassigned every frame so the collider follows the rebuilt mesh; this relies on Start
		// having added a collider.
		meshCollider.sharedMesh = mesh;

		CheckSize();

		if(Input.GetMouseButtonDown (0))
		{
			// Because size.y already equals the target, CheckSize treats it as reached and moves
			// to nextIndext in the same frame.
			showIndext = 1.5f;
			size.y = showIndext;
		}


	}

	/// <summary>
	/// A showIndext near 0 means idle. Each frame size.y closes 2×deltaTime of its gap, and within
	/// 0.1 the target advances. Starting from a collision the targets go 0.5, then 1 with
	/// nextIndext 0.75, then 0.75. Next nextIndext becomes 1.125, which exceeds 1, so the sequence
	/// goes idle.
	/// </summary>
	void CheckSize()
	{
		if(Mathf.Abs(showIndext)<0.1f)
		{
			return;
		}
		size.y += (showIndext - size.y)*Time.deltaTime*2;
		float reValue = Mathf.Abs(size.y - showIndext);
		if(reValue<0.1f)
		{
			if((int) showIndext == 1 )
			{
				showIndext = nextIndext;
			}
			else if(showIndext==0)
			{

			}
			else
			{
				nextIndext = showIndext * 1.5f;
				showIndext = 1;
				if(nextIndext > 1 )
				{
					showIndext = 0;
				}
			}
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
		mesh.Clear ();

		UpdateVertices ();


		mesh.vertices = vertices;


		if(isReverse)
		{
			// Swapping the u values mirrors the texture left to right.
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
		// Rebuilt from the unit corners on each call so scaling never compounds; size (1,1) gives
		// a 2×2 quad.
		vertices = new Vector3[]{new Vector3(-1,1,0),new Vector3(1,1,0),new Vector3(1,-1,0),new Vector3(-1, -1,0)};

		for(int i = 0;i<vertices.Length;i++)
		{
			vertices[i].x *= size.x;
			vertices[i].y *= size.y;
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		// Only starts the sequence from idle, so collisions during an animation leave it
		// unchanged.
		if(showIndext == 0)
		{
			showIndext = 0.5f;
		}

	}
}
