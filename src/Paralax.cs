using UnityEngine;

/// <summary>
/// Moves the two tree layers' texture offsets in proportion to offset; it does nothing unless
/// offset is changed from outside.
/// </summary>
public class Paralax : MonoBehaviour
{
    // arboles 2
    public Renderer arboles2;
    public float arboles2Vel = 0.01f;

    // arboles 1
    public Renderer arboles1;
    public float arboles1Vel = 0.01f;

    // offset
    public float offset = 0;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        float arboles2OffsetX = offset * arboles2Vel;
        float arboles1OffsetX = offset * arboles1Vel;

        // Reading .material makes a per-renderer copy of the material, so only this renderer
        // scrolls.
        arboles2.material.mainTextureOffset = new Vector2(arboles2OffsetX, 0);
        arboles1.material.mainTextureOffset = new Vector2(arboles1OffsetX, 0);
    }
}
