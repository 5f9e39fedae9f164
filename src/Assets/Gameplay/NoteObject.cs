/*
 * Makes each note pressable while it overlaps a collider tagged Activator. A press of keyToPress
 * is judged by the distance between the note and that activator: over 50 is Normal, over 10 is
 * Good, and anything else is Perfect. The result goes to GameManager, an effect is spawned under
 * the "Effects" object, and the note deactivates. A note that leaves the activator without being
 * pressed reports a miss.
 */
using UnityEngine;

public class NoteObject : MonoBehaviour
{
    public bool canBePressed;
    public KeyCode keyToPress;
    private Vector3 buttonPosition;
    public float distance;

    public GameObject hitEffect, goodEffect, perfectEffect, missEffect;
    public GameObject EffectsParent;

    /// <summary>
    /// Set when the note is hit, so the exit callback does not also count it as a miss.
    /// </summary>
    private bool obtained;
    

    // Start is called before the first frame update
    void Start()
    {
        EffectsParent = GameObject.Find("Effects");
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(keyToPress))
        {
            // Key presses are ignored while the game is paused.
            if(GameManager.instance.pause_state < 0) // if not in pause menu
            {
                if(canBePressed)
                {
                    // Example: a distance of 30 is Good. Exactly 50 is also Good, because Normal
                    // needs more than 50.
                    distance = Mathf.Abs(Vector3.Distance(buttonPosition, transform.position));
                    if(distance > 50.0f)
                    {
                        // Normal
                        Debug.Log("Hit");
                        GameManager.instance.NormalHit();
                        Instantiate(hitEffect, transform.position, hitEffect.transform.rotation, EffectsParent.transform); 
                    }
                    else if(distance > 10.0f)
                    {                    
                        // Good
                        Debug.Log("Good");
                        GameManager.instance.GoodHit();
                        Instantiate(goodEffect, transform.position, goodEffect.transform.rotation, EffectsParent.transform); 
                    }
                    else
                    {
                        // Perfect
                        Debug.Log("Perfect");
                        GameManager.instance.PerfectHit();
                        Instantiate(perfectEffect, transform.position, perfectEffect.transform.rotation, EffectsParent.transform); 
                    }
                    obtained = true;
                    gameObject.SetActive(false);
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Activator")
        {
            // The position is stored on entry, and every later press is measured against it.
            buttonPosition = other.transform.position;
            canBePressed = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.tag == "Activator")
        {
            canBePressed = false;
            if(!obtained)
            {
                GameManager.instance.NoteMissed();
                gameObject.SetActive(false);
                Instantiate(missEffect, transform.position, missEffect.transform.rotation, EffectsParent.transform); 
                // missed note
            }
        }
    }
}
