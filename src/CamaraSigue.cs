/*
 * Keeps this camera at a fixed horizontal offset from objetivo, measured once in Start; each frame
 * only x follows, so y and z never move.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class CamaraSigue : MonoBehaviour
{
    public GameObject objetivo;

    private float distanciaX;

    private void Start()
    {
        distanciaX = transform.position.x - objetivo.transform.position.x;
    }

    private void Update()
    {
        float targetX = objetivo.transform.position.x;
        Vector3 nuevaPos = transform.position;
        nuevaPos.x = targetX + distanciaX;
        transform.position = nuevaPos;
    }
}
