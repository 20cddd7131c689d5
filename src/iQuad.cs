/*
 * Builds a square mesh with sides of length size in the local XY plane. init must run before
 * drawQuad so there is a mesh to fill.
 */
using UnityEngine;

public class iQuad : MonoBehaviour {
    public int size;
    public Vector2 pos;
    private MeshFilter mf;
    private Mesh mesh;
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
    public void drawQuad(Vector2 pos, int size)
    {

        // The corners start at the origin, so size 10 gives (0,0), (10,0), (0,10) and (10,10).
        Vector3[] verticies = new Vector3[4]
        {
            new Vector3(0, 0, 0),
            new Vector3(size, 0 , 0),
            new Vector3(0, size , 0),
            new Vector3(size, size , 0)
        };

        // The two triangles share vertices 1 and 2, the diagonal from bottom-right to top-left.
        int[] tri = new int[6] { 0, 2, 1, 2, 3, 1 };

        Vector3[] normals = new Vector3[4] {-Vector3.forward, -Vector3.forward, -Vector3.forward, -Vector3.forward };

        // Each corner maps to the matching texture corner, which stretches the whole texture over
        // the quad.
        Vector2[] uv = new Vector2[4]
        {
            new Vector2(0  , 0),
            new Vector2(1  , 0),
            new Vector2(0  , 1),
            new Vector2(1  , 1)
        };

        mesh.vertices = verticies;
        mesh.triangles = tri;
        mesh.normals = normals;
        mesh.uv = uv;

        

    }

}
