using UnityEngine;
using UnityEngine.UI;

public class tempo : MonoBehaviour
{

    public Text textoTempo;
    public float contagemTempo;
    public int redondo;
    
    // Start is called before the first frame update
    void Start()
    {
        
        // Countdown in seconds. Nothing happens when it reaches zero; it keeps going negative.
        contagemTempo = 60;
        
    }

    // Update is called once per frame
    void Update()
    {
        contagemTempo = contagemTempo - Time.deltaTime;
        // Rounds to the nearest second, so 59.6 shows as 60.
        redondo = (int) Mathf.Round (contagemTempo);
        textoTempo.text = redondo.ToString();
    }
}
