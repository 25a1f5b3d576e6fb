/*
 * Plays the clap sound when C is released and the shout sound when V is released, the same keys
 * the player script uses.
 */
using UnityEngine;

public class sons : MonoBehaviour
{

    public GameObject palma;
    public GameObject grito;

    void Start()
    {
        
       
    }

    void Update()
    {
         if (Input.GetKeyUp(KeyCode.C))
        {

            palma.GetComponent<AudioSource>().Play();
        }


        if (Input.GetKeyUp(KeyCode.V))
        {

            grito.GetComponent<AudioSource>().Play();
        }
    }

}
