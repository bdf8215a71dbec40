/*
 * Builds and updates a single textured quad that shows one sprite from a UIAtlas, in the editor as
 * well as in play. UpdateMesh (the Default context menu) creates the quad arrays and the renderer
 * and applies the atlas material. CheckSprite, SetSprite and UpdateUV then read the sprite's outer
 * rectangle to set the UVs, and UpdateSprite or UpdateSize set the quad size from it. The shared
 * vertices, uvs and triangles arrays must already hold four vertices and six indices before these
 * update methods run.
 */
using UnityEngine;


[ExecuteInEditMode]
public class ZSprite : MonoBehaviour {
	
	
	//Need Component
	public UIAtlas uiAtlas;
	
	//selectInfo
	int previousSelectIndext=0;
	/// <summary>
	/// Index into uiAtlas.sprites used by CheckSprite, UpdateUV and UpdateMesh; it must lie within
	/// the sprites list.
	/// </summary>
	public int haveSelectIndext=0;
	
	
	public UIAtlas.Sprite sprite;
	public MeshRenderer meshRenderer;
	public MeshFilter meshFilter;
	public Mesh mesh;
	
	public Vector3[] vertices;
	public float scaleSize;
	public Vector3[] scaleVertices;
	
	public Vector2[] uvs;
	public int[] triangles;
	
	
	[ContextMenu ("Default")]
	void Default(){
		
		UpdateMesh();
	}
	
	[ContextMenu ("ChangeUV")]
	void ChangeUV(){
		mesh.uv=uvs;
		meshFilter.mesh=mesh;
		
	}
	
	[ContextMenu ("UpdateMySize")]
	void UpdateMySize(){
		// Writes scaled copies into scaleVertices, so vertices keeps its unscaled size and
		// repeated calls do not compound.
		scaleVertices=new Vector3[vertices.Length];
		for(int i=0;i<vertices.Length;i++)
			scaleVertices[i]=vertices[i]*scaleSize;
		mesh.vertices=scaleVertices;
		meshFilter.mesh=mesh;
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Fills in only what is missing: existing renderer, filter and mesh references are kept, and
	/// missing components are found or added.
	/// </summary>
	public void CheckMyself(){
		CheckMeshRender();
		CheckMeshFilter();
		CheckMesh();
	}
	
	void CheckMeshRender(){
		if(meshRenderer!=null)
			return;
		MeshRenderer haveMeshRenderer=GetComponent <MeshRenderer>();
		if(haveMeshRenderer!=null)
			meshRenderer=haveMeshRenderer;
		
		if(meshRenderer==null)
			meshRenderer=gameObject.AddComponent <MeshRenderer>();
	}
	
	void CheckMeshFilter(){
		if(meshFilter!=null)
			return;
		MeshFilter haveMeshFilter=GetComponent <MeshFilter>();
		if(haveMeshFilter!=null)
			meshFilter=haveMeshFilter;
		
		if(meshFilter==null)
			meshFilter=gameObject.AddComponent <MeshFilter>();
	}
	
	/// <summary>
	/// Builds a new mesh from the serialized arrays, after which UpdateMySize replaces its vertices
	/// with the scaled copy.
	/// </summary>
	void CheckMesh(){
		if(mesh!=null)
			return;
		mesh=new Mesh();
		
		mesh.vertices=vertices;
		
		mesh.uv=uvs;
		
		mesh.triangles=triangles;
		
		UpdateMySize();
	}
		
	/// <summary>
	/// Creates a 2 by 2 quad with corners top-left, top-right, bottom-right, bottom-left, split
	/// into triangles 0,1,2 and 2,3,0, and UVs covering the whole texture; the object is renamed
	/// after the selected atlas sprite.
	/// </summary>
	void UpdateMesh(){
		
		
		Mesh haveMesh=new Mesh();
		haveMesh.name="AddMesh";
		
		vertices=new Vector3[]{
		new Vector3(-1, 1, 0f),
		new Vector3(1, 1, 0f),
		new Vector3(1, -1, 0f),
		new Vector3(-1, -1, 0f)
		};
		haveMesh.vertices=vertices;
		
		uvs =new Vector2[]{
		new Vector2(0,1),
		new Vector2(1,1),
		new Vector2(1, 0),
		new Vector2(0,0)
		
		};
		haveMesh.uv=uvs;
		
		triangles= new int[] { 0, 1, 2, 2, 3, 0 };
		haveMesh.triangles=triangles;
		
		meshFilter=GetComponent <MeshFilter>();
		if(!meshFilter)
			meshFilter=gameObject.AddComponent <MeshFilter>();
		
		if(!mesh)
			mesh=meshFilter.mesh;
		
		mesh=haveMesh;
		meshFilter.mesh=haveMesh;
		
		meshRenderer=GetComponent <MeshRenderer>();
		if(meshRenderer==null)
			meshRenderer=gameObject.AddComponent <MeshRenderer>();
		
		if(meshRenderer.material!=uiAtlas.material)
			meshRenderer.material=uiAtlas.material;
		
		name=uiAtlas.sprites[haveSelectIndext].name;
	}
	
	public void CheckSprite(){
		sprite=uiAtlas.sprites[haveSelectIndext];
		
		UpdateSprite();
		
		previousSelectIndext=haveSelectIndext;
		
	}
	
	/// <summary>
	/// If the name lookup returns null, the current sprite is kept and only a message is printed;
	/// the mesh is rebuilt either way.
	/// </summary>
	public void SetSprite(string StateName){
		print(StateName);
		print("s");
		UIAtlas.Sprite haveSprite=new UIAtlas.Sprite();
		if(uiAtlas!=null)
			haveSprite=uiAtlas.GetSprite(StateName);
		else
			print("UIAtlas=Null");
		if(haveSprite!=null)
			sprite=haveSprite;
		else
			print("noS=Null");
		
		UpdateSprite();
	}
	
	/// <summary>
	/// Atlas rectangles count y from the top, so y is flipped: a 64 by 32 sprite at (0,0) on a 512
	/// by 256 texture gets UVs from (0,1) to (0.125,0.875). The size is 2*pixels/640 world units,
	/// which gives a 0.2 by 0.1 quad.
	/// </summary>
	public void UpdateSprite(){
		mesh=new Mesh();
		
		print(uiAtlas+"  :  "+transform.name+"     ");
		Vector2 texSize=new Vector2(uiAtlas.material.mainTexture.width,uiAtlas.material.mainTexture.height);
		
		uvs[0]=new Vector2(sprite.outer.x/texSize.x,(texSize.y-sprite.outer.y)/texSize.y);
		uvs[1]=new Vector2((sprite.outer.x+sprite.outer.width)/texSize.x,(texSize.y-sprite.outer.y)/texSize.y);
		uvs[2]=new Vector2((sprite.outer.x+sprite.outer.width)/texSize.x,(texSize.y-sprite.outer.y-sprite.outer.height)/texSize.y);
		uvs[3]=new Vector2(sprite.outer.x/texSize.x,(texSize.y-sprite.outer.y-sprite.outer.height)/texSize.y);
		
		Vector2 spriteSize=new Vector2(2*sprite.outer.width/640,2*sprite.outer.height/640);
		vertices[0]=new Vector3(-spriteSize.x/2,spriteSize.y/2,0);
		vertices[1]=new Vector3(spriteSize.x/2,spriteSize.y/2,0);
		vertices[2]=new Vector3(spriteSize.x/2,-spriteSize.y/2,0);
		vertices[3]=new Vector3(-spriteSize.x/2,-spriteSize.y/2,0);
		
		mesh.vertices=vertices;
		mesh.uv=uvs;
		mesh.triangles=triangles;
		
		meshFilter.mesh=mesh;
	}
	
	/// <summary>
	/// Uses the same sizing as UpdateSprite but keeps the current mesh and its UVs.
	/// </summary>
	public void UpdateSize(){
		Vector2 spriteSize=new Vector2(2*sprite.outer.width/640,2*sprite.outer.height/640);
		vertices[0]=new Vector3(-spriteSize.x/2,spriteSize.y/2,0);
		vertices[1]=new Vector3(spriteSize.x/2,spriteSize.y/2,0);
		vertices[2]=new Vector3(spriteSize.x/2,-spriteSize.y/2,0);
		vertices[3]=new Vector3(-spriteSize.x/2,-spriteSize.y/2,0);
		mesh.vertices=vertices;
		meshFilter.mesh=mesh;
	}
	
	/// <summary>
	/// Reloads the sprite by index and updates only the UVs; the vertex size is left to UpdateSize.
	/// </summary>
	public void UpdateUV(){
		sprite=uiAtlas.sprites[haveSelectIndext];
		Vector2 texSize=new Vector2(uiAtlas.material.mainTexture.width,uiAtlas.material.mainTexture.height);
		
		uvs[0]=new Vector2(sprite.outer.x/texSize.x,(texSize.y-sprite.outer.y)/texSize.y);
		uvs[1]=new Vector2((sprite.outer.x+sprite.outer.width)/texSize.x,(texSize.y-sprite.outer.y)/texSize.y);
		uvs[2]=new Vector2((sprite.outer.x+sprite.outer.width)/texSize.x,(texSize.y-sprite.outer.y-sprite.outer.height)/texSize.y);
		uvs[3]=new Vector2(sprite.outer.x/texSize.x,(texSize.y-sprite.outer.y-sprite.outer.height)/texSize.y);
		mesh.uv=uvs;
		meshFilter.mesh=mesh;
	}
	
	
	
}
