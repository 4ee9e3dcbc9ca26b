using UnityEngine;

public class DayNightController : MonoBehaviour
{
    public float DayNight;	
    public float speed = 10;
    


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Maps sine's -1..1 to 0..1; speed 10 gives 0.63-second cycles.
        DayNight = (Mathf.Sin(Time.time * speed) + 1) / 2;
        Shader.SetGlobalFloat("_DayNight",DayNight);
    }
}
