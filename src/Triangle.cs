/*
 * Builds a one-triangle mesh from three 2D points scaled by width. init must run first so
 * drawTriangle has a mesh to fill.
 */
using UnityEngine;

public class Triangle : MonoBehaviour {
    private MeshFilter mf;
    private Mesh mesh;

    float width = 50;
	// Use this for initialization
	void Start () {
	
	}

    public void init()
    {
        mf = GetComponent<MeshFilter>();
        mesh = new Mesh();
        mf.mesh = mesh;

    }
	// Update is called once per frame
	void Update () {
	
	}

    public void drawTriangle(Vector2 p1, Vector2 p2, Vector2 p3)
    {
        // Each point is scaled by width, so (1, 0.5) becomes (50, 25, 0).
        Vector3[] verticies = new Vector3[3]
        {
            new Vector3(p1.x * width, p1.y * width, 0),
            new Vector3(p2.x * width, p2.y * width, 0),
            new Vector3(p3.x * width, p3.y * width, 0)
        };

        int[] tri = new int[3] { 0, 2, 1 };

        // All three normals point along -Z.
        Vector3[] normals = new Vector3[3] {-Vector3.forward, -Vector3.forward, -Vector3.forward};

        // The UVs put p1, p2 and p3 at the texture's lower-left, lower-right and upper-left
        // corners.
        Vector2[] uv = new Vector2[3]
        {
            new Vector2(0  , 0),
            new Vector2(1  , 0),
            new Vector2(0  , 1)
        };

        mesh.vertices = verticies;
        mesh.triangles = tri;
        mesh.normals = normals;
        mesh.uv = uv;
    }
}
