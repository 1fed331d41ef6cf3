/*
 * Plays a short intro. Each frame it raises an image until it reaches y = 3, shows a text object,
 * then waits 50 more frames and deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Story1 : MonoBehaviour 
{
    [SerializeField]
    private Image poland;
    [SerializeField]
    private GameObject Text;
    private bool start_story;
    private float polandY;
    /// <summary>
    /// Counts the frames spent at the top. It starts at 0, which is the frame that shows the text.
    /// </summary>
    private float framesAtTop;
	// Use this for initialization
	void Start () 
    {
        start_story = true;
        polandY = 0;
        Debug.LogError(polandY);
	}

	// Update is called once per frame
	void Update ()
    {
        if (start_story)
        {
            if (polandY < 3f)
            {
                poland.transform.position = new Vector3(poland.transform.position.x, polandY, 0);
                // Moves 0.003 per frame, so going from 0 to 3 takes about 1000 frames, depending
                // on frame rate.
                polandY += 0.003f;
            }
            else
            {
                if (framesAtTop == 0)
                {
                    Text.SetActive(true);
                }
                // Reached 50 frames after the text appears, then this object deactivates itself
                // and Update stops.
                if (framesAtTop == 50)
                {
                    gameObject.SetActive(false);
                }
                framesAtTop++;
            }
        }
       
	}
}
