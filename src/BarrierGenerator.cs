/*
 * At start, draws one number r from 0 to 99 and walks the barriers in order. It activates the
 * first whose probability exceeds r and deactivates every other. Example: with probabilities 30
 * and 70 and r = 50, only the second is active; if none exceeds r, none is.
 */
using UnityEngine;

public class BarrierGenerator : MonoBehaviour {

    public Barrier[] barriers;
    private bool isSet = false;

	// Use this for initialization
	void Start () {
        int r = Random.Range(0, 100);

        for (int i = 0; i < barriers.Length; i++)
        {
            if (!isSet)
            {
                if (barriers[i].probability > r)
                {
                    isSet = true;
                    barriers[i].gameObject.SetActive(true);
                }
                else
                {
                    barriers[i].gameObject.SetActive(false);
                }
            }
            else
            {
                barriers[i].gameObject.SetActive(false);
            }
        }
	}
	
}
