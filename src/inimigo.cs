using UnityEngine;
using UnityEngine.AI;



public class inimigo : MonoBehaviour
{
    public Transform target;
    public NavMeshAgent agente;
    

    void Start()
    {
        
    }

    void Update()
    {
        // The path is re-requested every frame, so the chase follows the target's current
        // position.
        agente.destination = target.position;
    }
}
