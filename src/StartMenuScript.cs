using UnityEngine;

public class StartMenuScript : MonoBehaviour
{
    public AlphaTrasperacyOnGui transparentQuad;
    public GameObject soundButton;
    public GameObject ratingsButton;
    // Use this for initialization
    void Start()
    {
        // Fades the overlay quad out when the start menu opens.
        transparentQuad.FadeOut();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
