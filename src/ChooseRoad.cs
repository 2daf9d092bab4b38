/*
 * Picks the road layout for a run from the saved level. Awake reads the PlayerPrefs key Lv, which
 * is 1 when absent, and either uses TeachRoad or rolls a number to choose among Road_1 to Road_4.
 * The odds shift toward the later roads as the level rises, and exactly one of the five objects
 * ends up active.
 */
using UnityEngine;

public class ChooseRoad : MonoBehaviour
{
    public GameObject TeachRoad;
    public GameObject Road_1;
    public GameObject Road_2;
    public GameObject Road_3;
    public GameObject Road_4;

    private int _Level = 1;
    /// <summary>
    /// Done in Awake so that the active road is settled before the Start calls of objects loaded
    /// with it.
    /// </summary>
    private void Awake()
    {
        // The level is read only here, so a later change to Lv has no effect until this object
        // wakes again.
        _Level = PlayerPrefs.GetInt("Lv", 1);
        // Level 1 and anything lower, including 0 or negative saved values, get TeachRoad.
        if (_Level <= 1)
        {
            TeachRoad.SetActive(true);
            Road_1.SetActive(false);
            Road_2.SetActive(false);
            Road_3.SetActive(false);
            Road_4.SetActive(false);
        }
        else if (_Level <= 6)
        {
            // Random.Range with int arguments excludes the upper bound, so gailv is 0 to 99 and
            // each value stands for one percent; here 0–49 picks Road_1 and 50–99 picks Road_2.
            int gailv = Random.Range(0, 100);
            if (gailv < 50)
            {
                TeachRoad.SetActive(false);
                Road_1.SetActive(true);
                Road_2.SetActive(false);
                Road_3.SetActive(false);
                Road_4.SetActive(false);
            }
            else
            {
                TeachRoad.SetActive(false);
                Road_1.SetActive(false);
                Road_2.SetActive(true);
                Road_3.SetActive(false);
                Road_4.SetActive(false);
            }
        }
        else if (_Level <= 15)
        {
            // Levels 7 to 15 give 45% Road_1, 45% Road_2 and 10% Road_3, the last for rolls 90–99.
            int gailv = Random.Range(0, 100);
            if (gailv < 45)
            {
                TeachRoad.SetActive(false);
                Road_1.SetActive(true);
                Road_2.SetActive(false);
                Road_3.SetActive(false);
                Road_4.SetActive(false);
            }
            else if (gailv >= 45 && gailv < 90)
            {
                TeachRoad.SetActive(false);
                Road_1.SetActive(false);
                Road_2.SetActive(true);
                Road_3.SetActive(false);
                Road_4.SetActive(false);
            }
            else
            {
                TeachRoad.SetActive(false);
                Road_1.SetActive(false);
                Road_2.SetActive(false);
                Road_3.SetActive(true);
                Road_4.SetActive(false);
            }
        }
        else if (_Level <= 21)
        {
            // Levels 16 to 21 give 40, 40, 15 and 5 percent to Road_1 through Road_4; for example,
            // level 18 with roll 92 lands in 80–94 and picks Road_3.
            int gailv = Random.Range(0, 100);
            if (gailv < 40)
            {
                TeachRoad.SetActive(false);
                Road_1.SetActive(true);
                Road_2.SetActive(false);
                Road_3.SetActive(false);
                Road_4.SetActive(false);
            }
            else if (gailv >= 40 && gailv < 80)
            {
                TeachRoad.SetActive(false);
                Road_1.SetActive(false);
                Road_2.SetActive(true);
                Road_3.SetActive(false);
                Road_4.SetActive(false);
            }
            else if (gailv >= 80 && gailv < 95)
            {
                TeachRoad.SetActive(false);
                Road_1.SetActive(false);
                Road_2.SetActive(false);
                Road_3.SetActive(true);
                Road_4.SetActive(false);
            }
            else
            {
                TeachRoad.SetActive(false);
                Road_1.SetActive(false);
                Road_2.SetActive(false);
                Road_3.SetActive(false);
                Road_4.SetActive(true);
            }
        }
        else
        {
            // Level 22 and above gives 25, 35, 25 and 15 percent, with rolls 85–99 picking Road_4.
            int gailv = Random.Range(0, 100);
            if (gailv < 25)
            {
                TeachRoad.SetActive(false);
                Road_1.SetActive(true);
                Road_2.SetActive(false);
                Road_3.SetActive(false);
                Road_4.SetActive(false);
            }
            else if (gailv >= 25 && gailv < 60)
            {
                TeachRoad.SetActive(false);
                Road_1.SetActive(false);
                Road_2.SetActive(true);
                Road_3.SetActive(false);
                Road_4.SetActive(false);
            }
            else if (gailv >= 60 && gailv < 85)
            {
                TeachRoad.SetActive(false);
                Road_1.SetActive(false);
                Road_2.SetActive(false);
                Road_3.SetActive(true);
                Road_4.SetActive(false);
            }
            else
            {
                TeachRoad.SetActive(false);
                Road_1.SetActive(false);
                Road_2.SetActive(false);
                Road_3.SetActive(false);
                Road_4.SetActive(true);
            }
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
