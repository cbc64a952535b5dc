/*
 * Runs a level for the player's car: fuel drains over time, enemy hits cost health, and both feed
 * the HUD sliders. Stopping in the parking trigger wins, while running out of fuel or health
 * loses, and the saves flags make each outcome fire once. Both outcomes end in level_fin, which
 * hides the controls and freezes time.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour
{
    public Save_score saves;
    public GameObject ctr_obj;
    public GameManager manager;

    GameObject ps2;
    
    public GameObject parking;
    public bool pickup_mission;

    GameObject UI_target;
    public UISlider yourSlider;

    public GameObject effect;

	// Use this for initialization
	void Start ()
	{
	    // Pickup missions start with the parking zone hidden.
	    if (pickup_mission)
	    {
            parking.SetActive(false);
	    }
        // Undoes the freeze that level_fin applies at the end of a previous level.
        Time.timeScale = 1;
        saves.level_comp = false;
        saves.level_failed = false;
        Analytics.gua.sendEventHit("Level " + saves.current_lvl, "Start", null, -1);
	}

    public float health = 100;
    public float fuel = 100;

	// Update is called once per frame
	void Update () {

        // Drains one unit per second, so a full tank lasts 100 seconds.
        fuel -= Time.deltaTime;

        if (!saves.level_comp && !saves.level_failed)
        {
            UI_target = GameObject.Find("fuelbar");
            yourSlider = UI_target.GetComponent<UISlider>();
            yourSlider.value = fuel/100;

            UI_target = GameObject.Find("healthbar");
            yourSlider = UI_target.GetComponent<UISlider>();
            yourSlider.value = health / 100;
        }
        if (fuel <= 0 || health <= 0)
        {
            if (!saves.level_failed)
            {
                saves.level_failed = true;
                Analytics.gua.sendEventHit("Level " + saves.current_lvl, "Lose", null, -1);
                manager.init_level_failed();
                level_fin();
            }
        }
	}

    void OnTriggerStay(Collider other)
    {
        Debug.Log(other.name);
        if (other.name == "Parking")
        {
            // The car must be nearly stopped, under 1 unit per second, to count as parked.
            if (!saves.level_comp && rigidbody.velocity.magnitude < 1)
            {
                Analytics.gua.sendEventHit("Level " + saves.current_lvl, "Win", null, -1);
                saves.level_comp = true;
                saves.save_progress();
                // Level 15 is treated as the last level and triggers game completion instead.
                if (saves.current_lvl == 15)
                {
                    manager.init_game_comp();
                }
                else
                {
                    manager.init_level_comp();
                }
                level_fin();
            }
        }
        else if (other.name == "Gas_station")
        {
            if (rigidbody.velocity.magnitude < 1)
            {
                fuel = 100;   
            }
        }
        else if (other.name == "zombie")
        {
            fuel = 100;
            saves.stars++;
            Instantiate(effect, other.transform.position, other.transform.rotation);
            other.gameObject.SetActive(false);
            
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.transform.tag == "Enemy")
        {
            // Damage is twice the speed, so a hit at 10 units per second costs 20 health.
            health -= rigidbody.velocity.magnitude*2;
        }
    }

    void level_fin()
    {
        AdmobAd.Instance().Init("YOUR_ADMOB_AD_UNIT_ID");
        AdmobAd.Instance().LoadInterstitialAd();
        ps2 = GameObject.Find("Parking");
        // Find returns null when parking is already inactive, as in pickup missions.
        if (ps2 != null)
        {
            ps2.SetActive(false);
        }
        ctr_obj = GameObject.Find("Wheely");
        ctr_obj.SetActive(false);
        ctr_obj = GameObject.Find("controls");
        ctr_obj.SetActive(false);
        Instantiate(Resources.Load("housead"));
        // A zero time scale stops physics and makes deltaTime zero, which halts the fuel drain.
        Time.timeScale = 0;
    }
}
