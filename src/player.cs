/*
 * Moves the player from the Vertical and Horizontal axes, sets the animator's direction bools, and
 * runs the noise mechanic. Releasing C (clap) or V (shout) enlarges the dark overlay, spawns a
 * wave object and enables the enemy's NavMeshAgent so that it starts chasing. Palma and Grito
 * share the esperasPendentes counter, so the agent is switched off only after the last pending
 * timer ends. Entering a trigger tagged inimigo loads game over, and one tagged fimDeFase loads
 * victory.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;


public class player : MonoBehaviour
{



    public float vertical;
    public float horizontal;
    public GameObject telaEscura;
    public GameObject inimigo;
    public GameObject onda;
    public GameObject onda2;
    public Animator anim;
    public GameObject rose;
    public float posicaoX;
    /// <summary>
    /// Number of clap and shout timers still running; each timer adds one when it starts and
    /// removes one when it ends.
    /// </summary>
    public int esperasPendentes;

    //PLAYER
    void Start()
    {
        // Absolute x scale of the rose sprite; horizontal input flips its sign to mirror it.
        posicaoX = 0.7f;
    }
    void Update()
    { 
        vertical = Input.GetAxis("Vertical");
        horizontal = Input.GetAxis("Horizontal");
        // Axis values lie in -1..1 and are scaled by deltaTime, so full input moves one unit per
        // second in local space, with vertical input moving along z.
        transform.Translate(horizontal * Time.deltaTime, 0, vertical * Time.deltaTime);


        //VERTICAL
         if (vertical < 0)
        {
            
             // The vertical checks run before the horizontal ones, which override them, so
             // diagonal input shows the side animation.
             anim.SetBool("baixo", true);
              anim.SetBool("lado", false);
              anim.SetBool("idle", false);
              anim.SetBool("costas", false);

        }
         if (vertical > 0)
        {

              anim.SetBool("baixo", false);
              anim.SetBool("lado", false);
              anim.SetBool("idle", false);
              anim.SetBool("costas", true);

        }

          // Clap and grito are cleared only here, when there is no vertical input.
          if (vertical == 0)
        {

              anim.SetBool("baixo", false);
              anim.SetBool("lado", false);
              anim.SetBool("idle", true);
              anim.SetBool("costas", false);
            anim.SetBool("clap", false);
            anim.SetBool("grito", false);

        }

        //HORIZONTAL
        
      
        if (horizontal > 0 )
        {
            

             anim.SetBool("baixo", false);
              anim.SetBool("lado", true);
              anim.SetBool("idle", false);
              // With posicaoX at 0.7, x becomes 0.7 here and -0.7 below, while y and z are kept.
              rose.transform.localScale = new Vector3(posicaoX, rose.transform.localScale.y, rose.transform.localScale.z);
                anim.SetBool("costas", false);
            
        }
        if (horizontal < 0 )
        {
            

             anim.SetBool("baixo", false);
              anim.SetBool("lado", true);
              anim.SetBool("idle", false);
               rose.transform.localScale= new Vector3 (-posicaoX, rose.transform.localScale.y, rose.transform.localScale.z);
                anim.SetBool("costas", false);
            
        }
        
       
  

        //INIMIGO
    
        if (Input.GetKeyUp(KeyCode.C))
        {

              // The overlay grows to 2 here (3 for a shout), and MudaSprite sets it to 1.5 one
              // second later.
              telaEscura.transform.localScale = new Vector3(2,2,2);
              StartCoroutine(MudaSprite(1));
              // Once the agent is enabled, inimigo's Update sets its destination to the target
              // every frame.
              inimigo.GetComponent<NavMeshAgent>().enabled = true;
          
          Instantiate(onda, transform.position, Quaternion.identity);
         
               // Each clap starts its own timer; the agent is disabled only when the last pending
               // clap or shout timer ends.
               StartCoroutine(Palma(5));

                anim.SetBool("baixo", false);
              anim.SetBool("lado", false);
              anim.SetBool("idle", false);
              anim.SetBool("costas", false);
              anim.SetBool("clap", true);
              anim.SetBool("grito", false);
        }


        if (Input.GetKeyUp(KeyCode.V))
        {

              telaEscura.transform.localScale = new Vector3(3,3,3);
              StartCoroutine(MudaSprite(1));
              inimigo.GetComponent<NavMeshAgent>().enabled = true;

              Instantiate(onda2, transform.position, Quaternion.identity);
      
              // A shout keeps the agent on for ten seconds, twice as long as a clap.
              StartCoroutine(Grito(10));

              anim.SetBool("baixo", false);
              anim.SetBool("lado", false);
              anim.SetBool("idle", false);
              anim.SetBool("costas", false);
              anim.SetBool("clap", false);
              anim.SetBool("grito", true);
        
      
        }

      
        

    }

      IEnumerator MudaSprite (float tempo)
         {

             
              yield return new WaitForSeconds (tempo);
              telaEscura.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
            
        }
        IEnumerator Palma (float tempo)
        {

             
          esperasPendentes++;
          yield return new WaitForSeconds (tempo);
          // The counter is checked after the decrement. Clap then shout: the count reaches 2, the
          // clap's timer drops it to 1 and the agent stays on, and the shout's timer drops it to 0
          // and turns the agent off.
          if (--esperasPendentes == 0)
              inimigo.GetComponent<NavMeshAgent>().enabled = false;

             

             
        }
        
        IEnumerator Grito (float tempo)
        {


          esperasPendentes++;
          yield return new WaitForSeconds (tempo);
          if (--esperasPendentes == 0)
              inimigo.GetComponent<NavMeshAgent>().enabled = false;

        }


    public void OnTriggerEnter (Collider other)

    {

        // The tag picks the outcome: touching the enemy loads gameOver, and reaching the level end
        // loads vitoria.
        if (other.gameObject.tag == "inimigo")
        {

            SceneManager.LoadScene("gameOver");

        }

         if (other.gameObject.tag == "fimDeFase")
        {

            SceneManager.LoadScene("vitoria");

        }

    }


}
