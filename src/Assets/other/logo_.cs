using UnityEngine;

public class logo_ : MonoBehaviour
{
    // Start is called before the first frame update
    private float delta_rotate;
    private float rotate_value;
    private float time;
    void Start()
    {
        delta_rotate = 0.05f;
        rotate_value = 0;
        time = 0;
    }
    // Update is called once per frame
    void Update()
    {
        time = time + 0.01f;
        // Summing 0.05*cos(time) in 0.01 steps tracks 5*sin(time), so the logo swings about ±5
        // degrees.
        rotate_value = rotate_value + delta_rotate*Mathf.Cos(time);
        gameObject.transform.localRotation = Quaternion.Euler(0, 0, rotate_value);
    }
}
