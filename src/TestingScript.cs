/*
 * Counts the attached Text up from 1 to 500 by one each time CountInterval seconds have passed,
 * then stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestingScript : MonoBehaviour {
    public float timer = 0f;
    int i;
    public float CountInterval = 0.05f;//vreme izmedju dva ispisivanja novog broja
    int Score = 500;
    void Update()
    {
        timer += Time.deltaTime;
        if (i < Score && timer>=CountInterval)
        {
            i++;
            gameObject.GetComponent<Text>().text =i.ToString();
            timer = 0;
        }
    }
}
