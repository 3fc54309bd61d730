/*
 * Main menu that draws a quit button with immediate-mode GUI and offers public methods that each
 * load a scene by its build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menuprincipal : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnGUI()
    {
        // Sizes are fractions of the screen, so at 1920x1080 the button sits at about x 1670, y
        // 11, sized 192x54 pixels.
        Rect buttonRect = new Rect(Screen.width * 0.87f, Screen.height * 0.01f, Screen.width * 0.1f, Screen.height * 0.05f);
        //dibujamos el boton
        if (GUI.Button(buttonRect, "Salir"))
        {
            // Quitting has no effect inside the Unity editor.
            Application.Quit();
        }
    }

    public void combate()
    {
        SceneManager.LoadScene(1);
    }

    public void combate2()
    {
        SceneManager.LoadScene(2);
    }

    public void persecucion()
    {
        SceneManager.LoadScene(3);
    }

    public void persecucion2()
    {
        SceneManager.LoadScene(4);
    }

    public void jugadores()
    {
        SceneManager.LoadScene(5);
    }

    public void jugadores2()
    {
        SceneManager.LoadScene(6);
    }

}
