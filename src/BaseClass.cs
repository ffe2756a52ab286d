/*
 * Runs the day cycle of a city-defense game: Play starts the CastCycle coroutine, which applies
 * the two selected runes to the active events, draws and starts a new event, and lets each event
 * whose static sustain is above zero damage the city. It then advances the day, adds believers to
 * piety and switches the scene light between night and day tones. Villager, believer, piety, day
 * and lose state live in static fields that the event classes change through RemoveVillager,
 * RemoveBeliever and Lose. Awake resets these statics so a reloaded scene starts from the same
 * values, since static fields survive scene loads. Rune slots index RuneClass.runeId and
 * RuneClass.level, and event text goes into RuneUI.eventsStrings.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BaseClass : MonoBehaviour {

	public GameObject CanvasUI;
	public Button leftRune;
	public Button rightRune;
	public Button Menu;
	public Button Slider;
	public Button cast;
	public ScarletDustStormEvent scarlet;
    public BlizzardStormEvent blizzard;
    public HungerEvent e_hunger;
	public EarthQuakeEvent earth;
    public HereticsOfArcaEvent heretics;
    public DemonEvent demons;
    public VampireHauntEvent vampire;
    public SwarmOfLocustEvent locust;
    
    /// <summary>
    /// Indices 0 to 3 into leftEquipped and rightEquipped that pick the active rune of each hand;
    /// the equipped value then indexes RuneClass.runeId one slot up.
    /// </summary>
    public static int currentLeftRune;
	public static int currentRightRune;
	public static int[] leftEquipped = new int[4];
	public static int[] rightEquipped = new int[4];
	public static bool[] unlockedRunes = new bool[8];
	public static int villagers;
	public static int believers;
	public static int piety;
	public static bool LOSE;
	public static int day;
	/// <summary>
	/// False means the next cycle turns the light to night tones; true means it turns it back to
	/// day.
	/// </summary>
	private bool is_night;


    void Awake() {
        // The city starts with 25 villagers, 15 of them believers; RemoveVillager and
        // RemoveBeliever keep believers at or below villagers.
        piety = 60;
        villagers = 25;
        believers = 15;
        day = 1;
        LOSE = false;
        unlockedRunes = new bool[8];
        leftEquipped = new int[4];
        rightEquipped = new int[4];
        currentLeftRune = currentRightRune = 0;
    }
    void Start () {
        is_night = false;
	}

	/// <summary>
	/// Each call starts a separate coroutine, so the interactable flags set at the top of CastCycle
	/// are what lock the buttons while a cycle runs.
	/// </summary>
	public void Play() {
		StartCoroutine (CastCycle ());
	}

	public IEnumerator CastCycle() {
		// An active button becomes non-interactable for the cycle; the same three flags are
		// inverted again after the half-second wait, which restores them.
		rightRune.interactable = !rightRune.IsActive (); 
		leftRune.interactable = !leftRune.IsActive (); 
		cast.interactable = !cast.IsActive (); 

		//CLEAR EVENT BOX
		for (int I = 0; I < 5; I++)
			RuneUI.eventsStrings [I] = string.Empty;

		// runeId is read one slot past the equipped value: equipped 2 gives runeId[3].
		int a_leftRuneId = RuneClass.runeId [leftEquipped [currentLeftRune] + 1];
		int a_rightRuneId = RuneClass.runeId [rightEquipped [currentRightRune] + 1];


		//if anti scalet dust rune is active, decrease sustain value
		if (a_leftRuneId == 1 || a_rightRuneId == 1) {
			// The dust storm's cut grows with the rune's level, so a level 2 rune removes two
			// points of sustain per cycle.
			scarlet.DecreaseSustain (RuneClass.level [1]);
			Debug.Log ("Anti scarletdust :dmg =" + RuneClass.level [1].ToString());
		}

		//if antiwinter rune is active, decrease sustain value and add a believer at level 2
		if (a_leftRuneId == 2 || a_rightRuneId == 2) {
			blizzard.DecreaseSustain (1);
			if (RuneClass.level [2] == 2) {
				// Negative damage adds, so this raises believers by one, still capped at
				// villagers.
				RemoveBeliever (-1);
			}
		}
        // Ids 3 to 8 each cut their event's sustain by a fixed amount; a rune held in both hands
        // counts once, because each test is an or.
        if (a_leftRuneId == 3 || a_rightRuneId == 3)
        {
            e_hunger.DecreaseSustain(1);
        }
        if (a_leftRuneId == 4 || a_rightRuneId == 4)
        {
            earth.DecreaseSustain(1);
        }

        if (a_leftRuneId == 5 || a_rightRuneId == 5)
        {
            heretics.DecreaseSustain(2);
        }
        if (a_leftRuneId == 6 || a_rightRuneId == 6)
        {
            demons.DecreaseSustain(2);
        }
        if (a_leftRuneId == 7 || a_rightRuneId == 7)
        {
            // Integer math: at sustain 8 and level 2, 8*25*2/100 = 4 beats level+1 = 3, so 4 is
            // removed; at sustain 3 and level 1, 75/100 = 0 and level+1 = 2 wins.
            vampire.DecreaseSustain(Mathf.Max(RuneClass.level[7] + 1, (VampireHauntEvent.sustain * 25 * RuneClass.level[7] / 100)));  // we take the biggest value of 25% of vampire or level bonus of the rune;
        }
        if (a_leftRuneId == 8 || a_rightRuneId == 8)
        {
            locust.DecreaseSustain(1);
        }


        // Runes act before the new event is drawn, so an event started in this cycle is first
        // reduced in the next one.
        yield return null;

		//GENERATE NEW EVENT
		//____________________________
		bool haveEvent = false;
		// Draws repeat until one is accepted. Hunger (3) is accepted only with its rune passive on
		// an even day, and locust (8) only with its rune passive on an odd day; any other draw of
		// those ids is redrawn.
		while (!haveEvent) {
			//GetNewEvent: 0 - peace; 1 - ScarletDustStorm; 2 - Blizzard; 3 - Hunger; 4 - Earthquake; 5 - Heretics; 6 - Demons 7 - Vamp, 8 - locust
			int nextEvent = GenerateNewEvent.GetNewEvent ();
			Debug.Log("event type:"+nextEvent);
			// Peace adds two villagers.
			if (nextEvent == 0) {
				haveEvent = true;
				RuneUI.eventsStrings [0] = "Good news!No new events today.";
				villagers += 2;
            }
			if (nextEvent == 1) {
				haveEvent = true;
				// A passive dust rune starts the storm at sustain 2 instead of 3.
				if (isPassive (1))
					scarlet.Generate (2);
				else
					scarlet.Generate (3);
			}
            if (nextEvent == 2)
            {
                haveEvent = true;
                blizzard.Generate();
            }
            if (nextEvent == 3 && isPassive(nextEvent) && day % 2 == 0)
            {
                haveEvent = true;
                e_hunger.Generate();
            }
            if (nextEvent == 4)
            {
                haveEvent = true;
				// The quake draw is accepted even when a passive quake rune stops it from
				// starting, so the cycle then gets no new event.
				if (!isPassive(4)) 
					earth.Generate();
            }
            if (nextEvent == 5)
            {
                haveEvent = true;
				// Heretics arrive 3 strong with a passive rune and 5 strong without.
				if (isPassive(nextEvent)) heretics.Generate(3);
				if (!isPassive(nextEvent)) heretics.Generate(5);
            }
            if (nextEvent == 6)
            {
                haveEvent = true;
                demons.Generate();
            }
            if (nextEvent == 7)
            {
                haveEvent = true;
                vampire.Generate();
            }
            if (nextEvent == 8 && isPassive(nextEvent) && day % 2 == 1)
            {
                haveEvent = true;
                locust.Generate();
            }
        }
		yield return null;
		
		//APPLY DAMAGE TO CITY - VILLAGERS AND BELIEVERS
		if (ScarletDustStormEvent.sustain > 0) scarlet.ApplyDamage (1);
        if (BlizzardStormEvent.sustain > 0)
        {
            // A passive blizzard rune lowers the villager loss from 2 to 1.
            if (isPassive(2))
            {
                blizzard.ApplyDamage(1);
            }
            else {
                blizzard.ApplyDamage(2);
            }
           
        }
        if (HungerEvent.sustain > 0) {  e_hunger.ApplyDamage(3);  };
        if (EarthQuakeEvent.sustain > 0) earth.ApplyDamage();
        if (HereticsOfArcaEvent.sustain > 0) heretics.ApplyDamage();
        if (DemonEvent.sustain > 0) demons.ApplyDamage();
        if (VampireHauntEvent.sustain > 0)
        {
            // Passing 0 ends the haunt after this bite, because ApplyDamage sets sustain to
            // transVill times this factor.
            if (isPassive(7))
            {
                vampire.ApplyDamage(0);
            }
            else
            {
                vampire.ApplyDamage(1);
            }
        }
        if(SwarmOfLocustEvent.sustain > 0)
        {
            locust.ApplyDamage();
        }
        day++;
		//add all BELIEVERS to PIETY
		piety += believers;

		yield return new WaitForSeconds(0.5f);  
		//reset buttons
		rightRune.interactable = !rightRune.interactable; 
		leftRune.interactable = !leftRune.interactable; 
		cast.interactable = !cast.interactable; 

        Color dayColor = new Color32(0xFF, 0xE8, 0xD5, 0xFF);
        Color nightColor = new Color32(0x4A, 0x4A, 0x56, 0xFF);
             // t runs from 0 to 1 and back over six seconds of Time.time, so the blend depends on
             // when the cycle ends, not on the day count.
             float t = Mathf.PingPong(Time.time, 3.0f) / 3;
		// is_night flips each cycle, so the light alternates: intensity 1.5 with night tones, then
		// 4 with day tones.
		if (!is_night) {
			GameObject.Find ("_SceneLight").GetComponent<Light> ().color = Color.Lerp (dayColor, nightColor, t);
			GameObject.Find ("_SceneLight").GetComponent<Light> ().intensity = 1.5f;
			is_night = true;
		} else {
			GameObject.Find ("_SceneLight").GetComponent<Light> ().color = Color.Lerp (nightColor, dayColor, t);
			GameObject.Find ("_SceneLight").GetComponent<Light> ().intensity = 4;
			is_night = false;
		}
		Debug.Log (is_night);
		yield return 0;
	}

	//1 - ScarletDustStormEvent; 2 - Blizzard; 3 - Hunger; 4 - Earthquake; 5 - Heretics; 6 - Demons 7 - Vamp, 8 - locust
    private bool isPassive(int x)
    {
        // True when a rune with id x is in any of the eight equipped slots and neither active rune
        // has id x. Ids are read as in CastCycle, one slot past the equipped value.
        for (int i = 0; i < 4; i++)
        {
            if (RuneClass.runeId[leftEquipped[i] + 1]==x || RuneClass.runeId[rightEquipped[i] + 1]==x)
            {
                if (x != RuneClass.runeId[leftEquipped[currentLeftRune] + 1] && x != RuneClass.runeId[rightEquipped[currentRightRune] + 1]) return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Believers are capped at villagers after the loss: 25 villagers, 15 believers and damage 12
    /// leave 13 and 13. The lose test is on believers, not villagers.
    /// </summary>
    public static void RemoveVillager(int damage){
		villagers -= damage;
		if (villagers < believers) {
			believers = villagers;
		}
		if (believers <= 0) {
			Lose ("You failed big time.. You let your whole city perish!");
		}
	}
	/// <summary>
	/// Writes its message to slot 2 on every call, including calls with negative damage that add
	/// believers.
	/// </summary>
	public static void RemoveBeliever(int damage){
		RuneUI.eventsStrings [2] = "Pious person(s) have been diverted from your beliefs";
		believers -= damage;

		if (believers > villagers) {
			believers = villagers;
		}

		if (believers <= 0) {
			Lose ("Ahhhh...You failed to protect all your pious people!");
		}
	}

	/// <summary>
	/// Only sets LOSE and logs the message; nothing here stops the running cycle.
	/// </summary>
	public static void Lose(string endMessage){
		LOSE = true;
		Debug.Log (endMessage);
	}

	public static void EarnPiety(){ 
		piety += believers;
	}

	/// <summary>
	/// No floor is applied, so piety can go below zero.
	/// </summary>
	public static void PayPiety(int priceVal){ 
		piety -= priceVal;
	}

}
