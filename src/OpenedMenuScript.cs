/*
 * Rune loadout screen that works in two steps: first a rune button stores a pending index, then a
 * slot click equips it. When a rune is pending and BaseClass.unlockedRunes marks it unlocked, the
 * slot click copies that rune button's sprite onto the slot, writes the index into a shared
 * BaseClass equipped array, and clears the pending choice. Slots 1–4 fill
 * BaseClass.leftEquipped[0..3] and slots 5–8 fill BaseClass.rightEquipped[0..3]. Clicking a slot
 * before choosing a rune does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OpenedMenuScript : MonoBehaviour
{

    [SerializeField]
    public Button[] selectPos;
    [SerializeField]
    public Button[] RunesSelect;
    [SerializeField]
    public Sprite[] runesImages;

    public Text  citizenCount;

    /// <summary>
    /// -1 means no rune is pending. Values 0–7 index both RunesSelect and BaseClass.unlockedRunes,
    /// so those two arrays must list the runes in the same order.
    /// </summary>
    private int currentRuneSelect;
    private int previous;
    private bool is_equipped;

    // Start is called before the first frame update
    void Start()
    {
        previous = 0;
        // Starting at -1 means slot clicks before any rune choice equip nothing.
        currentRuneSelect = -1;
    }

    /// <summary>
    /// Select1 through Select8 store the zero-based indices 0 through 7. A new choice replaces any
    /// earlier pending one, and nothing is equipped until a slot is clicked.
    /// </summary>
    public void Select1()
    {
        Debug.Log("0");
        currentRuneSelect = 0;
    }
    public void Select2()
    {
        currentRuneSelect = 1;
    }
    public void Select3()
    {
        currentRuneSelect = 2;
    }
    public void Select4()
    {
        currentRuneSelect = 3;
    }
    public void Select5()
    {
        currentRuneSelect = 4;
    }
    public void Select6()
    {
        currentRuneSelect = 5;
    }
    public void Select7()
    {
        currentRuneSelect = 6;
    }
    public void Select8()
    {
        currentRuneSelect = 7;
    }

    
    public void ClickLeftPosition1()
    {
        // This check has to come before the array lookup, because indexing unlockedRunes with -1
        // would throw an IndexOutOfRangeException.
        if(currentRuneSelect != -1)
        {
            // A locked rune leaves both the slot and the pending choice unchanged.
            if (BaseClass.unlockedRunes[currentRuneSelect])
            {
                Debug.Log("should update spell 1");
                selectPos[0].image.sprite = RunesSelect[currentRuneSelect].GetComponent<Image>().sprite;
                // Example: after Select3, and with rune 2 unlocked, this stores leftEquipped[0] =
                // 2 and puts RunesSelect[2]'s sprite on selectPos[0].
                BaseClass.leftEquipped[0] = currentRuneSelect;
                Debug.Log("wtf:" + BaseClass.leftEquipped[0]);
                // Clearing the choice makes one selection equip only one slot, so filling another
                // slot requires choosing a rune again.
                currentRuneSelect = -1;
            }
        }
    }

    public void ClickLeftPosition2()
    {
        if (currentRuneSelect != -1)
        {
            if (BaseClass.unlockedRunes[currentRuneSelect])
            {
                Debug.Log("should update spell 2");
                selectPos[1].GetComponent<Image>().sprite = RunesSelect[currentRuneSelect].GetComponent<Image>().sprite;
                BaseClass.leftEquipped[1] = currentRuneSelect;
                currentRuneSelect = -1;
            }
        }
    }

    public void ClickLeftPosition3()
    {
        if (currentRuneSelect != -1)
        {
            if (BaseClass.unlockedRunes[currentRuneSelect])
            {
                Debug.Log("should update spell 3");
                selectPos[2].GetComponent<Image>().sprite = RunesSelect[currentRuneSelect].GetComponent<Image>().sprite;
                BaseClass.leftEquipped[2] = currentRuneSelect;
                currentRuneSelect = -1;
            }
        }
    }

    public void ClickLeftPosition4()
    {
        if (currentRuneSelect != -1)
        {
            if (BaseClass.unlockedRunes[currentRuneSelect])
            {
                Debug.Log("should update spell4");
                selectPos[3].GetComponent<Image>().sprite = RunesSelect[currentRuneSelect].GetComponent<Image>().sprite;
                BaseClass.leftEquipped[3] = currentRuneSelect;
                currentRuneSelect = -1;
            }

        }
    }

    /// <summary>
    /// Despite the "Left" name, positions 5–8 fill the right-hand array: selectPos[4..7] map to
    /// rightEquipped[0..3].
    /// </summary>
    public void ClickLeftPosition5()
    {
        if (currentRuneSelect != -1)
        {
            if (BaseClass.unlockedRunes[currentRuneSelect])
            {
                selectPos[4].GetComponent<Image>().sprite = RunesSelect[currentRuneSelect].GetComponent<Image>().sprite;
                BaseClass.rightEquipped[0] = currentRuneSelect;
                currentRuneSelect = -1;
            }
        }
    }

    public void ClickLeftPosition6()
    {
        if (currentRuneSelect != -1)
        {
            if (BaseClass.unlockedRunes[currentRuneSelect])
            {
                selectPos[5].GetComponent<Image>().sprite = RunesSelect[currentRuneSelect].GetComponent<Image>().sprite;
                BaseClass.rightEquipped[1] = currentRuneSelect;
                currentRuneSelect = -1;
            }
        }
    }

    public void ClickLeftPosition7()
    {
        if (currentRuneSelect != -1)
        {
            if (BaseClass.unlockedRunes[currentRuneSelect])
            {
                selectPos[6].GetComponent<Image>().sprite = RunesSelect[currentRuneSelect].GetComponent<Image>().sprite;
                BaseClass.rightEquipped[2] = currentRuneSelect;
                currentRuneSelect = -1;
            }
        }
    }

    public void ClickLeftPosition8()
    {
        if (currentRuneSelect != -1)
        {
            if (BaseClass.unlockedRunes[currentRuneSelect])
            {
                selectPos[7].GetComponent<Image>().sprite = RunesSelect[currentRuneSelect].GetComponent<Image>().sprite;
                BaseClass.rightEquipped[3] = currentRuneSelect;
                currentRuneSelect = -1;
            }
        }
    } 
    void UpdateCitizenCount()
    {    
    }
}
