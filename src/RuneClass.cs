/*
 * Rune shop. Start fills eight rune entries at indices 1–8 of parallel arrays (id, level, name,
 * description, purchase price, upgrade price), then buys rune 1 at its price of 0. Each BuyN
 * passes the entry's current price to BaseClass.PayPiety, raises the level, switches the price to
 * the upgrade price, and updates the visuals of button N-1. At level 1 it also sets
 * BaseClass.unlockedRunes[N-1]; at level 2 it marks the rune as maxed. Update enables each buy
 * button only while its price is no more than BaseClass.piety and its level is below 2. The rune
 * data uses indices 1–8, while the UI arrays and unlockedRunes use 0–7.
 */
using UnityEngine;
using UnityEngine.UI;

public class RuneClass : MonoBehaviour
{
    public Button[] buyButtons;
    /// <summary>
    /// runeId, level, runeName and description are static, so every instance, and any class that
    /// names them, shares the same entries. The two price arrays belong to each instance.
    /// </summary>
    public static int[] runeId = new int[9];
    public static int[] level = new int[9];
    public static string[] runeName = new string[9];
    public static string[] description = new string[9];
    /// <summary>
    /// These are public, so Unity can serialize values set in the Inspector, but Start's setters
    /// overwrite entries 1–8 before any purchase.
    /// </summary>
    public int[] purchasePrice = new int[9];
    public int[] upgradePrice = new int[9];
    /// <summary>
    /// pictures, sprites1, sprites2, downButtons and buyButtons use indices 0–7, one below the rune
    /// data index they show.
    /// </summary>
    public GameObject[] pictures;
    public Sprite[] sprites1;
    public Sprite[] sprites2;
    public Button[] downButtons;

    /// <summary>
    /// Each SetTo… method writes one index of all six arrays with a fixed rune: its id, level 0,
    /// name, description text and two prices. Calling one again would reset that entry's level to
    /// 0.
    /// </summary>
    public void SetToAntiBlizzard(int index)
    {
        runeId[index] = 3;
        level[index] = 0;
        runeName[index] = "Ignis Choro";
        description[index] = "Ignis Choro";
        purchasePrice[index] = 50;
        upgradePrice[index] = 150;
    }
    public void SetToAntiVamp(int index)
    {
        runeId[index] = 7;
        level[index] = 0;
        runeName[index] = "Vocare Lupus";
        description[index] = "Kills 2xVampires";
        purchasePrice[index] = 100;
        upgradePrice[index] = 150;
    }
    public void SetToAntiRedDust(int index)
    {
        runeId[index] = 1;
        level[index] = 0;
        runeName[index] = "Aqua Rimula";
        description[index] = "Aqua Rimula";
        purchasePrice[index] = 0;
        upgradePrice[index] = 150;
    }
    public void SetToAntiLocust(int index)
    {
        runeId[index] = 8;
        level[index] = 0;
        runeName[index] = "Araneae Tenaci";
        description[index] = "Araneae Tenaci";
        purchasePrice[index] = 100;
        upgradePrice[index] = 150;
    }
    public void SetToAntiHunger(int index)
    {
        runeId[index] = 2;
        level[index] = 0;
        runeName[index] = "Multi ex Parum";
        description[index] = "Multi ex Parum";
        purchasePrice[index] = 50;
        upgradePrice[index] = 150;
    }
    public void SetToAntiDemon(int index)
    {
        runeId[index] = 5;
        level[index] = 0;
        runeName[index] = "Sacrae Oratonis";
        description[index] = "Sacrae Oratonis";
        purchasePrice[index] = 100;
        upgradePrice[index] = 150;
    }
    public void SetToAntiHeretic(int index)
    {
        runeId[index] = 6;
        level[index] = 0;
        runeName[index] = "Haereticus Mortem";
        description[index] = "Haereticus Mortem";
        purchasePrice[index] = 100;
        upgradePrice[index] = 150;
    }
    public void SetToAntiEarth(int index)
    {
        runeId[index] = 4;
        level[index] = 0;
        runeName[index] = "Tranquillitas Terra";
        description[index] = "Tranquillitas Terra";
        purchasePrice[index] = 100;
        upgradePrice[index] = 150;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Every call writes a different index, so the order of these calls does not matter. As
        // called here, runeId[i] equals i for i from 1 to 8.
        SetToAntiBlizzard(3);
        SetToAntiDemon(5);
        SetToAntiEarth(4);
        SetToAntiHeretic(6);
        SetToAntiHunger(2);
        SetToAntiLocust(8);
        SetToAntiRedDust(1);
        SetToAntiVamp(7);
        // Buy1 runs after SetToAntiRedDust has set index 1's price to 0. Trace: PayPiety(0),
        // level[1] becomes 1, the price becomes 150, unlockedRunes[0] is set and the label reads
        // "Upgrade(150)", so rune 1 starts owned.
        Buy1();
    }

    /// <summary>
    /// The Buy methods do not check piety themselves; they depend on Update disabling the button
    /// when the price is too high.
    /// </summary>
    public void Buy1()
    {
        BaseClass.PayPiety(purchasePrice[1]);
        level[1]++;
        // The price changes before the label is built, so the label shows the next cost rather
        // than the one just paid.
        purchasePrice[1] = upgradePrice[1];
        if (level[1] == 1)
        { 
            buyButtons[0].GetComponentInChildren<Text>().text = "Upgrade(" + purchasePrice[1] + ")";
            pictures[0].GetComponent<Image>().sprite = sprites2[0];
            downButtons[0].GetComponent<Image>().sprite = sprites1[0];
            BaseClass.unlockedRunes[0] = true;
        }
        // Level 2 is the cap, because Update disables the button from level 2 on. At this point
        // downButtons switches from sprites1 to sprites2.
        if (level[1] == 2)
        {
            buyButtons[0].GetComponentInChildren<Text>().text = "Max level";
            downButtons[0].GetComponent<Image>().sprite = sprites2[0];
        }
    }

    /// <summary>
    /// Trace: the first call passes 50 to PayPiety, sets level[2] to 1 and the price to 150, sets
    /// unlockedRunes[1] and shows "Upgrade(150)". A second call passes 150, reaches level 2 and
    /// shows "Max level".
    /// </summary>
    public void Buy2()
    {
        BaseClass.PayPiety(purchasePrice[2]);
        level[2]++;
        purchasePrice[2] = upgradePrice[2];
        if (level[2] == 1)
        {
            buyButtons[1].GetComponentInChildren<Text>().text = "Upgrade(" + purchasePrice[2] + ")";
            pictures[1].GetComponent<Image>().sprite = sprites2[1];
            downButtons[1].GetComponent<Image>().sprite = sprites1[1];
            BaseClass.unlockedRunes[1] = true;
        }
        if (level[2] == 2)
        {
            buyButtons[1].GetComponentInChildren<Text>().text = "Max level";
            downButtons[1].GetComponent<Image>().sprite = sprites2[1];
        }
    }

    public void Buy3()
    {
        BaseClass.PayPiety(purchasePrice[3]);
        level[3]++;
        purchasePrice[3] = upgradePrice[3];
        if (level[3] == 1)
        {
            buyButtons[2].GetComponentInChildren<Text>().text = "Upgrade(" + purchasePrice[3] + ")";
            pictures[2].GetComponent<Image>().sprite = sprites2[2];
            downButtons[2].GetComponent<Image>().sprite = sprites1[2];
            BaseClass.unlockedRunes[2] = true;
        }
        if (level[3] == 2)
        {
            buyButtons[2].GetComponentInChildren<Text>().text = "Max level";
            downButtons[2].GetComponent<Image>().sprite = sprites2[2];
        }
    }

    public void Buy4()
    {
        BaseClass.PayPiety(purchasePrice[4]);
        level[4]++;
        purchasePrice[4] = upgradePrice[4];
        if (level[4] == 1)
        {
            buyButtons[3].GetComponentInChildren<Text>().text = "Upgrade(" + purchasePrice[4] + ")";
            pictures[3].GetComponent<Image>().sprite = sprites2[3];
            downButtons[3].GetComponent<Image>().sprite = sprites1[3];
            BaseClass.unlockedRunes[3] = true;
        }
        if (level[4] == 2)
        {
            buyButtons[3].GetComponentInChildren<Text>().text = "Max level";
            downButtons[3].GetComponent<Image>().sprite = sprites2[3];
        }
    }

    public void Buy5()
    {
        BaseClass.PayPiety(purchasePrice[5]);
        level[5]++;
        purchasePrice[5] = upgradePrice[5];
        if (level[5] == 1)
        {
            buyButtons[4].GetComponentInChildren<Text>().text = "Upgrade(" + purchasePrice[5] + ")";
            pictures[4].GetComponent<Image>().sprite = sprites2[4];
            downButtons[4].GetComponent<Image>().sprite = sprites1[4];
            BaseClass.unlockedRunes[4] = true;
        }
        if (level[5] == 2)
        {
            buyButtons[4].GetComponentInChildren<Text>().text = "Max level";
            downButtons[4].GetComponent<Image>().sprite = sprites2[4];
        }
    }

    public void Buy6()
    {
       BaseClass.PayPiety(purchasePrice[6]);
        level[6]++;
        purchasePrice[6] = upgradePrice[6];
        if (level[6] == 1)
        {
            buyButtons[5].GetComponentInChildren<Text>().text = "Upgrade(" + purchasePrice[6] + ")";
            pictures[5].GetComponent<Image>().sprite = sprites2[5];
            downButtons[5].GetComponent<Image>().sprite = sprites1[5];
            BaseClass.unlockedRunes[5] = true;
        }
        if (level[6] == 2)
        {
            buyButtons[5].GetComponentInChildren<Text>().text = "Max level";
            downButtons[5].GetComponent<Image>().sprite = sprites2[5];
        }
    }

    public void Buy7()
    {
        BaseClass.PayPiety(purchasePrice[7]);
        level[7]++;
        purchasePrice[7] = upgradePrice[7];
        if (level[7] == 1)
        {
            buyButtons[6].GetComponentInChildren<Text>().text = "Upgrade(" + purchasePrice[7] + ")";
            pictures[6].GetComponent<Image>().sprite = sprites2[6];
            downButtons[6].GetComponent<Image>().sprite = sprites1[6];
            BaseClass.unlockedRunes[6] = true;
        }
        if (level[7] == 2)
        {
            buyButtons[6].GetComponentInChildren<Text>().text = "Max level";
            downButtons[6].GetComponent<Image>().sprite = sprites2[6];
        }
    }

    public void Buy8()
    {
        BaseClass.PayPiety(purchasePrice[8]);
        level[8]++;
        purchasePrice[8] = upgradePrice[8];
        if (level[8] == 1)
        {
            buyButtons[7].GetComponentInChildren<Text>().text = "Upgrade(" + purchasePrice[8] + ")";
            pictures[7].GetComponent<Image>().sprite = sprites2[7];
            downButtons[7].GetComponent<Image>().sprite = sprites1[7];
            BaseClass.unlockedRunes[7] = true;
        }
        if (level[8] == 2)
        {
            buyButtons[7].GetComponentInChildren<Text>().text = "Max level";
            downButtons[7].GetComponent<Image>().sprite = sprites2[7];
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The loop runs over buttons 0–7 but reads rune data at i + 1. Because it runs every
        // frame, buttons follow changes in piety. The comparison uses >, so a price equal to piety
        // is still allowed. Example: with piety 120, rune 2 at level 1 costs 150 and its button is
        // off, while rune 3 at level 0 costs 50 and its button is on.
        for (int i = 0; i < 8; i++)
        {
            if (purchasePrice[i + 1] > BaseClass.piety || level[i + 1] >= 2)
            {
                buyButtons[i].interactable = false;
            }
            else
            {
                buyButtons[i].interactable = true;
            }
        }
    }
}
