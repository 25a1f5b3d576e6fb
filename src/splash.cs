/*
 * Adds frame time starting from zero and loads the "inicio" scene once more than two seconds have
 * passed.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
public class splash : MonoBehaviour
{

    public float tempo;
    
    void Start()
    {
       
       this.tempo = 0;
    }

    void Update()
    {
        tempo = tempo + Time.deltaTime;
      
             if (tempo > 2)
        {

              SceneManager.LoadScene("inicio");
        }
    }
}
