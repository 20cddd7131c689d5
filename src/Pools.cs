using UnityEngine;

public class Pools : MonoBehaviour {

    public GameObject quadPrefab;
    public GameObject topTri;
    public GameObject bottomTri;
    public GameObject fullQuad;

    public static Pools inst;

	// Use this for initialization

    void Start()
    {
        inst = this;
        quadPrefab.CreatePool();
        // Triangle pools are large because each filled cell spawns up to eight triangles.
        topTri.CreatePool(800);
        bottomTri.CreatePool(800);
        fullQuad.CreatePool(100);

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
