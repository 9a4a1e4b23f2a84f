/*
 * Plays two looping sprite sequences, dots and characters, each on its own renderer with its own
 * frame interval, while run_f is set. StartAnimation shows frame 0 of both and starts the loop;
 * EndAnimation stops it and shows the none sprite on both renderers.
 */
using UnityEngine;

public class NetworkWaitAnimation : MonoBehaviour {

    [SerializeField]
    Sprite[] dotAnimSprite;
    [SerializeField]
    Sprite[] charAnimSprite;
    [SerializeField]
    Sprite none;
    [SerializeField]
    float dotTimeInterval;
    [SerializeField]
    float charTimeInterval;
    [SerializeField]
    int dotAnimIndex;
    [SerializeField]
    int charAnimIndex;
    [SerializeField]
    SpriteRenderer dotRender;
    [SerializeField]
    SpriteRenderer charRender;
    float dottime;
    float chartime;


    [SerializeField]
    bool run_f;

	// Use this for initialization
	void Start () {
        // Stays idle until StartAnimation sets the flag.
        run_f = false;
        dottime = 0;
        chartime = 0;
	}

    // Update is called once per frame
    void Update()
    {
        if(run_f)
        {
            dottime += Time.deltaTime;
            chartime += Time.deltaTime;

            // The timer is reset to zero rather than reduced by the interval, so leftover time is
            // dropped and each step takes more than one full interval.
            if(dottime > dotTimeInterval)
            {
                dotAnimIndex++;
                dottime = 0;
                // Wraps past the last sprite: with 3 sprites the index runs 1, 2, 0, 1 and so on.
                if(dotAnimSprite.Length <= dotAnimIndex)
                {
                    dotAnimIndex = 0;
                }
                dotRender.sprite = dotAnimSprite[dotAnimIndex];
            }

            if (chartime > charTimeInterval)
            {
                charAnimIndex++;
                chartime = 0;
                if(charAnimSprite.Length <= charAnimIndex)
                {
                    charAnimIndex = 0;
                }
                charRender.sprite = charAnimSprite[charAnimIndex];
            }
        }
    }

    public void StartAnimation()
    {
        run_f = true;
        // Indices and timers are not reset here, so the first step after frame 0 advances from the
        // stored index.
        dotRender.sprite = dotAnimSprite[0];
        charRender.sprite = charAnimSprite[0];
    }

    public void EndAnimation()
    {
        run_f = false;
        dotRender.sprite = none;
        charRender.sprite = none;
    }

    /// <summary>
    /// Both renderers get the same order so dots and characters always share one layer.
    /// </summary>
    public void SetSortingOrder(int num)
    {
        dotRender.sortingOrder = num;
        charRender.sortingOrder = num;
    }


}
