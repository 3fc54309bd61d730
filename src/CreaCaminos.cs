using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps ground segments and obstacles filled in ahead of this object's x and removes those that
/// fall more than one screen width behind it.
/// </summary>
public class CreaCaminos : MonoBehaviour {
    // Camino
    public GameObject[] bosquePrefab;
    public List<GameObject> bosqueActual;
    private float distPantalla;

    // Obstaculos
    public GameObject[] obstaculosPosibles;
    public List<GameObject> obstaculosActuales;
    public float obstaculosMinDist = 15;
    public float obstaculosMaxDist = 35;
    public float obstaculoY = -6;

    // Start is called before the first frame update
    void Start() {
        float altPantalla = 2f * Camera.main.orthographicSize;
        // Screen width in world units: the orthographic height times the aspect, e.g. size 5 at
        // 16:9 gives 10 × 1.78 ≈ 17.8.
        distPantalla = altPantalla * Camera.main.aspect;
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Runs at the fixed timestep and adds at most one segment and one obstacle per call, so a fast
    /// move can outrun creation for a few steps.
    /// </summary>
    void FixedUpdate() {
        compruebaCamino();
        compruebaObstaculos();
    }

    /* CAMINO */
    void compruebaCamino() {
        List<GameObject> eliminados = new List<GameObject>();
        bool hayQCrearCamino = true;

        var posX = transform.position.x;
        float inicioX = posX - distPantalla;
        float finalX = posX + distPantalla;
        // Starts at 0, so with an empty list the first segment is placed from x = 0 rather than
        // from the camera.
        float ultimoCaminoFinal = 0;
        foreach (GameObject segmento in bosqueActual) {
            var rendererSegmento = segmento.transform.Find("camino_suelo").gameObject.GetComponent<SpriteRenderer>();
            Vector2 anchoVector = rendererSegmento.sprite.rect.size;
            // Sprite pixel width divided by 87.55 gives world width, e.g. 1751 px gives 20 units.
            float anchoSegmento = anchoVector.x / 87.55f; // Para que se vea del tamaño originalmente diseñado
            var segmentoInicio = segmento.transform.position.x - 0.5f * anchoSegmento;
            var segmentoFinal = segmentoInicio + anchoSegmento;

            // One segment starting past the right edge is enough to stop creation for this step.
            if (segmentoInicio > finalX) { // Si el segmento empieza después del final de la pantalla...
                hayQCrearCamino = false; // ... cortamos la creación de caminos
            }
            if (segmentoFinal < inicioX) { // Si el segmento acaba antes de que empiece la pantalla...
                eliminados.Add(segmento); // ... lo eliminamos
            }
            ultimoCaminoFinal = Mathf.Max(ultimoCaminoFinal, segmentoFinal); // Guardamos la posición final del último camino creado
        }
        // Removal happens in a separate loop because changing the list inside the foreach above
        // would throw.
        foreach (GameObject segmento in eliminados) {
            bosqueActual.Remove(segmento);
            Destroy(segmento);
        }
        if (hayQCrearCamino) {
            creaCamino(ultimoCaminoFinal); // Crea el siguiente camino desde el último creado 
        }
    }

    void creaCamino(float final) {
        // Creación nuevo camino
        var segmento = Instantiate(bosquePrefab[0]); // Se instancia un nuevo segmento del primer perfil
        float anchoSegmento = segmento.transform.Find("camino_suelo").gameObject.GetComponent<SpriteRenderer>().sprite.rect.size.x / 87.55f;
        var segmentoX = final + 0.5f * anchoSegmento;
        segmento.transform.position = new Vector3(segmentoX, 0, 0); // Se desplaza el perfil hacia la derecha
        bosqueActual.Add(segmento);
    }

    /* OBSTACULOS */
    void compruebaObstaculos() {
        List<GameObject> eliminados = new List<GameObject>();

        var posX = transform.position.x;
        float inicioX = posX - distPantalla;
        float finalX = posX + distPantalla;
        // Starts at 0, so the first obstacle is always placed 15 to 35 units past x = 0.
        float ultimaPosX = 0;
        foreach (GameObject obstaculo in obstaculosActuales) {
            var obsPosX = obstaculo.transform.position.x;
            ultimaPosX = Mathf.Max(ultimaPosX, obsPosX);
            if (obsPosX < inicioX) {
                eliminados.Add(obstaculo);
            }
        }
        foreach (GameObject obstaculo in eliminados) {
            obstaculosActuales.Remove(obstaculo);
            Destroy(obstaculo);
        }
        // Adds one obstacle per step until the furthest one lies beyond the right edge of the
        // screen.
        if (ultimaPosX < finalX) {
            creaObstaculo(ultimaPosX);
        }
    }

    void creaObstaculo(float ultPosX) {
        // The int overload of Random.Range excludes the maximum, so any index in the array can be
        // chosen.
        int obsAleatorio = Random.Range(0, obstaculosPosibles.Length);
        var instObstaculo = Instantiate(obstaculosPosibles[obsAleatorio]);
        // The float overload includes both ends, so spacing falls between 15 and 35 units with the
        // defaults.
        float obsX = ultPosX + Random.Range(obstaculosMinDist, obstaculosMaxDist);
        // Keeps the prefab's own y; obstaculoY is not used here.
        float obsY = instObstaculo.transform.position.y;
        instObstaculo.transform.position = new Vector3(obsX, obsY, 0);
        obstaculosActuales.Add(instObstaculo);
    }
}
