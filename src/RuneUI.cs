/*
 * In-game HUD. Every frame it rebuilds a stats text from BaseClass values and each event's static
 * sustain field, joins five static event lines into a second text, and shows the lose panel while
 * BaseClass.LOSE is true. Two shift methods step the left and right rune cursors around four
 * positions, each with wrap-around.
 */
using UnityEngine;
using UnityEngine.UI;

public class RuneUI : MonoBehaviour
{
    public GameObject ImageLeft;
    public GameObject ImageRight;
    public Text citizens;
    public GameObject LosePanel;
    public Text eventsDisplay;
    public Sprite[] runes;

    /// <summary>
    /// Update prints all five entries, so any entry that is not set appears as an empty line.
    /// </summary>
    public static string[] eventsStrings = new string[5];

    /// <summary>
    /// The cursor steps down and wraps from 0 to 3, and the sprite index equals the cursor. For
    /// example, cursor 0 becomes 3 and shows runes[3].
    /// </summary>
    public void ShiftLeftRune()
    {
        BaseClass.currentLeftRune--;
        if (BaseClass.currentLeftRune == -1)
        {
            BaseClass.currentLeftRune = 3;
        }
        ImageLeft.GetComponent<Image>().sprite = runes[BaseClass.currentLeftRune % 4];
        Debug.Log("CurrentLeftRune=" + BaseClass.currentLeftRune);
    }   

    public void ShiftRightRune()
    {
        BaseClass.currentRightRune++;
        if (BaseClass.currentRightRune == 4)
        {
            BaseClass.currentRightRune = 0;
        }
        // The sprite is offset by three: cursor 0 shows runes[3] and cursor 1 shows runes[0].
        ImageRight.GetComponent<Image>().sprite = runes[(BaseClass.currentRightRune + 3) % 4];
        Debug.Log("CurrentLeftRune=" + BaseClass.currentRightRune);
    }

    void Update() 
    {
        citizens.text = "Day:" + BaseClass.day + '\n'
            + "B/V:" + BaseClass.believers + '/' + BaseClass.villagers + '\n'

            + "Piety:" + BaseClass.piety + '\n'

            + "Scarlet Storm:" + ScarletDustStormEvent.sustain + '\n'
            + "Blizzard Storm:" + BlizzardStormEvent.sustain + '\n'
            + "Hunger:" + HungerEvent.sustain + '\n'
            + "Earthquake:" + EarthQuakeEvent.sustain + '\n'
            + "Heretics:" + HereticsOfArcaEvent.sustain + '\n'
            + "Demons:" + DemonEvent.sustain + '\n'
            + "Vampires:" + VampireHauntEvent.sustain + '\n'
            + "Locust:" + SwarmOfLocustEvent.sustain + '\n';

        eventsDisplay.text = eventsStrings[0] + '\n' +
            eventsStrings[1] + '\n' +
            eventsStrings[2] + '\n' +
            eventsStrings[3] + '\n' +
            eventsStrings[4] + '\n' ;

        LosePanel.SetActive(BaseClass.LOSE);
    }
}
