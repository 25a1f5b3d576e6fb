/*
 * Denovo loads the start menu scene, for use as a play-again action.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class playAgain : MonoBehaviour
{
    
    void Start()
    {
        
    }

    void Update()
    {
        
    }

   

    public void Denovo ()
    {
         SceneManager.LoadScene("inicio");
    }

    
}
