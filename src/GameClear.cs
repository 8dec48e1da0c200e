using UnityEngine;

/// <summary>
/// While the rabbit stands on the goal it marks the chapter clear, and it loads the ending once the
/// fade reports that the scene can change.
/// </summary>
public class GameClear : MonoBehaviour
{
    public FadeInOut Clear;
    public bool ChapterClear;
	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    void OnTriggerStay(Collider coll)
    {
        if (coll.tag == "Rabbit")
        {
            ChapterClear = true;
            if (Clear.ChangeScene)
            {
                Application.LoadLevel("Ending_Cartoon");
            }
        }
    }
}
