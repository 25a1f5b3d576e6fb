/*
 * Start-menu button handlers: Iniciar loads the first level at once, while Turorial plays the
 * button's sound and opens the tutorial three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class gameController : MonoBehaviour
{
    public GameObject botao;
   
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void Iniciar (){
        SceneManager.LoadScene("fase01");
    }




    public void Turorial (){
        botao.GetComponent<AudioSource>().Play();
        StartCoroutine(titulo(3f));
    }

    /// <summary>
    /// The delay gives the button sound time to play before LoadScene replaces the current scene.
    /// </summary>
    IEnumerator titulo(float tempo)
    {
        
        yield return new WaitForSeconds(tempo);
        SceneManager.LoadScene("tutorial");
    }
}
