/*
 * Cycles a panel's image through tip sprites. Each next1 call moves forward one index modulo four,
 * wrapping from 3 back to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipsScreen : MonoBehaviour
{
    [SerializeField]
    public Sprite[] tipPic;

    public GameObject panel;

    private int N;
    private int current;

    private void Start()
    {
        N = 4;
        current = 0;
    }

    public void next1()
    {
        // The index advances before it is shown, so the first click shows tipPic[1].
        current += 1;
        current %= N;
        panel.GetComponent<Image>().sprite = tipPic[current];

    }
}
